/*
 * Shows or hides the child objects depending on whether the current level's limitation is listed
 * in visibleMask. The check runs again only when the payload changes after a match has spawned.
 */
using UnityEngine;

public class LimitationMask : MonoBehaviour
{
	public Limitation[] visibleMask;

	private GameObject cache;

	private void First ()
	{
		cache = MatchMediator.CurrentPayload;
		Refresh ();
	}

	void Update ()
	{
		if (!MatchRunner.IsSpawned () || MatchMediator.CurrentPayload == null) {
			return;
		}
		if (MatchMediator.CurrentPayload != cache) {
			First ();
		}
	}

	void Refresh ()
	{
		var current = MatchMediator.CurrentProfile;
		if (current == null) {
			// With no profile, every child is hidden.
			SetVisible (false);
			return;
		}
		var visible = false;
		foreach (var limitation in visibleMask) {
			if (limitation != current.limitation) {
				continue;
			}
			visible = true;
			break;
		}
		SetVisible (visible);

	}

	void SetVisible (bool v)
	{
		// Only direct children are toggled, so this object stays active and Update keeps running.
		foreach (Transform child in transform) {
			child.gameObject.SetActive (v);
		}
	}
}
