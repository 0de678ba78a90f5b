/*
 * Places a star marker along its parent bar at the fraction its star score is of the third-star
 * score. It runs on enable and whenever ScoreBar reconfigures for a new payload.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class ScoreBarNotch : MonoBehaviour
{
	private RectTransform rect;
	public StarType star;

	void Awake ()
	{
		if (rect == null) {
			rect = GetComponent<RectTransform> ();	
		}
	}

	void OnEnable ()
	{
		Reconfigure ();
	}

	public void Reconfigure ()
	{
		if (MatchMediator.CurrentProfile == null) {
			return;	
		}
		if (!MatchRunner.IsSpawned ()) {
			return;	
		}
		float target = 0;
		float denominator = MatchMediator.CurrentProfile.thirdStarScore;
		switch (star) {
		case StarType.First: 
			target = MatchMediator.CurrentProfile.firstStarScore;
			break; 
		case StarType.Second: 
			target = MatchMediator.CurrentProfile.secondStarScore;
			break; 
		case StarType.Third: 
			target = MatchMediator.CurrentProfile.thirdStarScore;
			break; 
		}
		target /= denominator;
		if (rect == null) {
			rect = GetComponent<RectTransform> ();
		}
		if (rect == null) {
			return;
		}
		Vector2 pos = rect.anchoredPosition;
		// Centers the notch on that fraction of the parent's width, so the parent must be a
		// RectTransform. A score of 500 out of 2000 on a parent 400 wide puts x at 100 minus half
		// the notch width.
		pos.x = target * ((RectTransform)rect.parent).rect.width - (rect.rect.width / 2);
		rect.anchoredPosition = pos;
	}
}
