/*
 * Shows the field's plate count as text each frame, with a blank label and the tick shown once it
 * reaches zero. A new MatchMediator.CurrentPayload triggers OnFirst, which records that payload
 * and the starting count.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class BlockCounter : MonoBehaviour
{
	public GameObject tick;
	Text label;
	int count;
	private GameObject _cache;
	private int _max;

	void Awake ()
	{
		label = GetComponent<Text> ();
	}

	void OnEnable ()
	{
		// Refreshes at once on enable so the label is right before the next frame.
		Update ();
	}

	void Update ()
	{
		if (FieldAssistant.main == null) {
			return;	
		}
		if (MatchMediator.CurrentPayload == null) {
			return;	
		}
		if (_cache != MatchMediator.CurrentPayload) {
			OnFirst ();	
		}
		count = FieldAssistant.main.GetPlateCount ();
		label.text = count > 0 ? count.ToString () : string.Empty;
		tick.gameObject.SetActive (count <= 0);
	}

	private void OnFirst ()
	{
		_cache = MatchMediator.CurrentPayload;
		_max = FieldAssistant.main.GetPlateCount ();
	}
}
