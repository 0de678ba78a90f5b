/*
 * Shows the session score as text, counting toward it each frame. A new payload snaps the display
 * to the current score.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ScoreCounter : MonoBehaviour {

	Text label;
	int target;
	int current;
	GameObject cache;
	private float updateSpeed = 20.0F;

	void Awake ()
	{
		label = GetComponent<Text> ();
	}

	void Update ()
	{
		if (!MatchRunner.IsSpawned ()) {
			return;	
		}
		if (MatchMediator.CurrentPayload == null) {
			return;	
		}
		if (cache != MatchMediator.CurrentPayload) {
			current = SessionAssistant.main.score;
			cache = MatchMediator.CurrentPayload;
		}
		target = SessionAssistant.main.score;
		// Each step is twenty times the gap per second, rounded up. A gap of 100 in a 0.02 s frame
		// gives a step of 40.
		current = Mathf.CeilToInt (Mathf.MoveTowards (current, target, Time.deltaTime * (target - current) * updateSpeed));
		label.text = current.ToString ();
	}
}
