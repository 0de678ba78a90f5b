/// <summary>
/// Pool of ComboBubble clones, one per configured combo string, built by Preload. GetObject hands
/// them out at random without repeating the last pick. ReturnObject does nothing, so clones stay in
/// the list and are reused.
/// </summary>
public class FinalTextPool : UnityEngine.MonoBehaviour, IPool
{

	[UnityEngine.SerializeField]
	private ComboBubble _usePrefab;
	[UnityEngine.SerializeField]
	private string[] _comboStrings;

	[UnityEngine.SerializeField]
	private bool _parentObjectsToSelf = true;

	private System.Collections.Generic.List<ComboBubble> _list = new System.Collections.Generic.List<ComboBubble>();
	private int _lastUsed = -1;

	// Methods
	public IPoolable GetObject ()
	{
		if (_list == null || _list.Count <= 0) {
			return null;
		}
		// With two or more items and an earlier pick, it draws from Count-1 slots and moves rolls
		// at or above _lastUsed up by one. With Count 4 and _lastUsed 1, a roll of 1 becomes 2, so
		// index 1 is never picked twice in a row.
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
		_list = new System.Collections.Generic.List<ComboBubble> (_comboStrings.Length);
		for (int i = 0; i < _comboStrings.Length; i++) {
			var clone = UnityEngine.GameObject.Instantiate (_usePrefab);
			if (clone == null) {
				continue;
			}
			clone.SetText (_comboStrings [i]);
			clone.Pool = this;
			if (_parentObjectsToSelf) {
				clone.transform.SetParent (transform);
			}
			clone.gameObject.SetActive (false);
			_list.Add (clone);
		}
	}
}
