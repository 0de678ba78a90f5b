/*
 * Lights a star through its animator's "On" flag once the session score reaches that star's
 * threshold while the currency bar is hidden. It plays the matching star sound on the frame the
 * star turns on.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Image))]
public class ScoreStar : MonoBehaviour
{
	private const string _ANIM_BOOL = "On";
	public StarType starType;
	public Animator starAnimator;

	void OnEnable ()
	{
		starAnimator.SetBool (_ANIM_BOOL, false);
	}

	void Update ()
	{
		float target = 0;
		switch (starType) {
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
		// Reading the flag before setting it lets the sound play only on the change from off to
		// on, not on every frame the star stays lit.
		var wasOn = starAnimator.GetBool (_ANIM_BOOL);
		starAnimator.SetBool (_ANIM_BOOL, target <= SessionAssistant.main.score && !UserInterface.Overlays.CurrencyBar.Instance.IsShown ());
		if (wasOn) {
			return;	
		}
		if (!starAnimator.GetBool (_ANIM_BOOL)) {
			return;	
		}
		switch (starType) {
		case StarType.First: 
			AudioController.Instance.PlaySound ("Game_OneStar");
			break; 
		case StarType.Second: 
			AudioController.Instance.PlaySound ("Game_TwoStar");
			break; 
		case StarType.Third: 
			AudioController.Instance.PlaySound ("Game_ThreeStar");
			break; 
		}
	}
}
