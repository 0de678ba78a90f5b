/*
 * Shows the explosions still needed per bomb slot on BombFire levels. Update waits for a spawned
 * match and a payload, runs OnFirst once per new payload, then refreshes counts and ticks each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombFireTargetBar : MonoBehaviour
{
	public Transform[] items;
	public Text[] counters;
	public Image[] icons;
	public GameObject[] ticks;

	private GameObject _cache;
	private bool _active = true;

	/// <summary>
	/// Runs once per payload. For a target other than BombFire it turns the bar inactive and hides
	/// every non-null item.
	/// </summary>
	private void OnFirst ()
	{
		_cache = MatchMediator.CurrentPayload;
		_active = false;
		if (MatchMediator.CurrentProfile.target == FieldTarget.BombFire) {
			_active = true;
			return;
		}
		for (int i = 0; i < items.Length; i++) {
			if (items [i] == null) {
				continue;
			}
			items [i].gameObject.SetActive (false);
		}
	}

	void Update ()
	{
		if (!MatchRunner.IsSpawned ()) {
			return;	
		}
		if (MatchMediator.CurrentPayload == null) {
			return;	
		}
		if (_cache != MatchMediator.CurrentPayload) {
			OnFirst ();	
		}
		if (!_active) {
			return;	
		}
		if (MatchMediator.CurrentProfile.target != FieldTarget.BombFire) {
			for (int i = 0; i < items.Length; i++) {
				if (items [i] == null) {
					continue;
				}
				items [i].gameObject.SetActive (false);
			}
			return;
		}
		for (int i = 0; i < items.Length; i++) {
			var goal = MatchMediator.CurrentProfile.bombCount [i];
			if (goal <= 0) {
				items [i].gameObject.SetActive (false);
				continue;	
			}
			// Remaining is the goal minus explosions so far, clamped at zero. A goal of 5 with 7
			// explosions gives 0, which shows the tick and leaves the counter blank.
			var result = Mathf.Max (goal - ExplosionTracker.GetByIndex (i), 0);
			ticks [i].gameObject.SetActive (result <= 0);
			counters [i].text = result > 0 ? result.ToString () : string.Empty;
		}
	}
}
