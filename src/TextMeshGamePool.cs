/*
 * Pool of ComboBubble clones, one per entry in _comboIndexes, built by Preload. GetObject hands
 * them out at random without using the same slot twice in a row. ReturnObject does nothing, so
 * clones stay listed.
 */
using UnityEngine;

public class TextMeshGamePool : MonoBehaviour, IPool
{
	// Fields
	private const int _MAX_RANDOM = 6;

	[SerializeField]
	private ComboBubble _usePrefab;
	[SerializeField]
	private int[] _comboIndexes;

	[SerializeField]
	private bool _parentObjectsToSelf = true;

	private System.Collections.Generic.List<ComboBubble> _list = new System.Collections.Generic.List<ComboBubble> ();
	private int _lastUsed = -1;

	// Methods
	public IPoolable GetObject ()
	{
		if (_list == null || _list.Count <= 0) {
			return null;
		}
		// With Count 3 and _lastUsed 0, the roll covers 0 to 1 and both values shift up to 1 or 2,
		// so slot 0 is skipped.
		bool avoid = _lastUsed >= 0 && _list.Count > 1;
		int count = avoid ? _list.Count - 1 : _list.Count;
		int index = UnityEngine.Random.Range (0, count);
		if (avoid && index >= _lastUsed) {
			index++;
		}
		_lastUsed = index;
		var output = _list [index];
		if (output == null) {
			return null;
		}
		output.Begin ();
		return output;

	}

	public void ReturnObject (IPoolable obj)
	{
		
	}

	public void Preload ()
	{
		if (_usePrefab == null) {
			return;	
		}
		// _MAX_RANDOM only sets the starting capacity; the list still grows to hold every index.
		_list = new System.Collections.Generic.List<ComboBubble> (_MAX_RANDOM);
		for (int i = 0; i < _comboIndexes.Length; i++) {
			var clone = GameObject.Instantiate (_usePrefab);
			if (clone == null) {
				continue;
			}
			clone.SetText (_comboIndexes [i]);
			clone.Pool = this;
			if (_parentObjectsToSelf) {
				clone.transform.SetParent (transform);
			}
			clone.gameObject.SetActive (false);
			_list.Add (clone);
		}
	}
}
