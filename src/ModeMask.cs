/*
 * Shows or hides the direct children depending on whether the current level's target is listed in
 * visibleMask. The check runs once per new payload after a match has spawned, and ColorTargetBar
 * also reads visibleMask.
 */
using UnityEngine;

public class ModeMask : MonoBehaviour
{
	public FieldTarget[] visibleMask;

	private GameObject cache;

	void Update ()
	{
		if (!MatchRunner.IsSpawned () || MatchMediator.CurrentPayload == null) {
			return;
		}
		if (cache != MatchMediator.CurrentPayload) {

			Refresh ();
		}
	}

	void Refresh ()
	{
		// The payload is recorded first, so a null profile is not checked again until the payload
		// changes.
		cache = MatchMediator.CurrentPayload;
		var current = MatchMediator.CurrentProfile;
		if (current == null) {
			SetVisible (false);
			return;
		}
		var visible = false;
		foreach (var target in visibleMask) {
			if (target != current.target) {
				continue;
			}
			visible = true;
			break;
		}
		SetVisible (visible);
	}

	void SetVisible (bool v)
	{
		foreach (Transform child in transform) {
			child.gameObject.SetActive (v);
		}
	}
}
