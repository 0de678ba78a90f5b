/*
 * Fills a slider with the score as a fraction of the third-star score, easing toward the session
 * score. A new payload resets progress and moves every ScoreBarNotch.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class ScoreBar : MonoBehaviour
{
	Slider slider;
	private float target;
	private float current;
	private int max;
	private GameObject cache;

	void Awake ()
	{
		slider = GetComponent<Slider> ();
	}

	void Update ()
	{
		if (SessionAssistant.main == null || MatchMediator.CurrentProfile == null) {
			return;	
		}
		if (cache != MatchMediator.CurrentPayload) {
			cache = MatchMediator.CurrentPayload;
			current = 0;
			max = MatchMediator.CurrentProfile.thirdStarScore;
			Reconfigure ();
		}
		target = SessionAssistant.main.score;
		// Each step is half the gap per second, rounded up so it cannot stall just below the
		// target. With current 0, target 1000 and a 0.02 s frame, the step is 10.
		current = Mathf.CeilToInt (Mathf.MoveTowards (current, target, Time.deltaTime * (target - current) / 2));
		slider.value = current / max;
	}

	private void Reconfigure ()
	{
		var notches = GameObject.FindObjectsOfType<ScoreBarNotch> ();
		foreach (var item in notches) {
			item.Reconfigure ();
		}
	}
}
