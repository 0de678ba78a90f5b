/*
 * Shows progress for six color targets. Update waits for a spawned match and a payload, then calls
 * OnFirst once per new payload to set the icons and choose visibility from the sibling ModeMask.
 * After that it writes counts and ticks each frame and plays a sound when a tick changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorTargetBar : MonoBehaviour
{
	public Transform[] items;
	public Text[] counters;
	public Image[] icons;
	public GameObject[] ticks;
	private ModeMask _modeMask;

	private GameObject _cache;
	private bool _active = true;

	void Awake ()
	{
		_modeMask = GetComponent<ModeMask> ();
	}

	private void OnFirst ()
	{
		_cache = MatchMediator.CurrentPayload;
		// With no ModeMask the bar stays active and the icons are left as they are.
		if (!_modeMask) {
			return;	
		}
		_active = false;
		UpdateIcons ();
		foreach (var mask in _modeMask.visibleMask) {
			if (MatchMediator.CurrentProfile.target == mask) {
				_active = true;
				return;	
			}
		}
		for (int i = 0; i < 6; i++) {
			items [i].gameObject.SetActive (false);
		}
	}

	void UpdateIcons ()
	{
		// Takes the shorter of the two arrays so neither is overrun. A null sprite leaves that
		// icon unchanged.
		var count = Mathf.Min (MatchMediator.CurrentProfile.colorMask.Length, icons.Length);
		for (int i = 0; i < count; i++) {
			var result = MatchMediator.CurrentProfile.colorMask [i];
			var sprite = MatchResources.Chips.GetSprite (result);
			if (sprite == null) {
				continue;	
			}
			icons [i].sprite = sprite;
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
		// Fixed at six slots, so items, counters, ticks and both count arrays need at least six
		// entries.
		for (int i = 0; i < 6; i++) {
			var current = Mathf.Max (SessionAssistant.main.countOfEachTargetCount [i], 0);
			var goal = MatchMediator.CurrentProfile.countOfEachTargetCount [i];
			if (goal <= 0) {
				items [i].gameObject.SetActive (false);
				continue;	
			}
			var isActive = ticks [i].activeSelf;
			ticks [i].gameObject.SetActive (current <= 0);
			// Comparing the states before and after means the sound plays on each change,
			// including when a tick turns off.
			if (ticks [i].activeSelf != isActive) {
				AudioController.Instance.PlaySound ("TickSound");
			}
			counters [i].text = current > 0 ? current.ToString () : string.Empty;
		}
	}
}
