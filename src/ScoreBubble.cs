/*
 * Pooled score popups that show an amount in a chip color and return to the pool once their
 * animation stops. A static list tracks active bubbles so Bubbling skips any position within 0.45
 * units of one already shown. Begin adds a bubble to the list, and Return and OnDestroy remove it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreBubble : PoolableMonoBehaviour
{

	public UnityEngine.UI.Text text;

	[SerializeField]
	private Animation _anim;
	private bool _inList;

	private static List<ScoreBubble> _bubbles = new List<ScoreBubble> (50);
	private const float _VARIANCE_TOLERANCE = 0.45f;

	// Methods
	public override void Begin ()
	{
		base.Begin ();
		if (_anim == null) {
			_anim = GetComponent<Animation> ();
		}
		gameObject.SetActive (true);
		SetTracking (true);
	}

	public override void Return ()
	{
		base.Return ();
		SetTracking (false);
	}

	void OnDestroy ()
	{
		SetTracking (false);
	}

	/// <summary>
	/// _inList blocks duplicate adds and removes, so calling Begin or Return twice leaves the list
	/// unchanged.
	/// </summary>
	void SetTracking (bool isTracking)
	{
		if (_inList) {
			if (isTracking) {
				return;
			}
			_bubbles.Remove (this);
			_inList = false;
		} else {
			if (!isTracking) {
				return;
			}
			_bubbles.Add (this);
			_inList = true;
		}
	}

	public void SetInfo (int scoreAmount, int colorId)
	{
		text.text = scoreAmount.ToString ();
		text.color = MatchResources.Chips.GetScoreColor (colorId);
	}

	void Update ()
	{
		if (_anim.isPlaying) {
			return;
		}
		Return ();
	}

	public static void Bubbling (int score, Vector3 trans, int id)
	{
		if (IsPositionOccupied (trans)) {
			return;
		}
		var bubble = MatchPools.Instance.GetScoreBubble ();
		if (bubble == null) {
			return;
		}
		bubble.transform.position = trans;
		bubble.SetInfo (score, id);
	}

	static bool IsPositionOccupied (Vector3 pos)
	{
		for (int i = 0; i < _bubbles.Count; i++) {
			if (_bubbles [i] == null || !_bubbles [i].gameObject.activeInHierarchy) {
				continue;
			}
			// A distance under the tolerance counts as occupied. A bubble 0.3 units away blocks a
			// new one, but one 0.5 units away does not.
			if (Vector3.Distance (_bubbles [i].transform.position, pos) >= _VARIANCE_TOLERANCE) {
				continue;
			}
			return true;
		}
		return false;
	}
}
