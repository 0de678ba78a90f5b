/*
 * Shows the remaining moves each frame and switches the warning animator's "On" flag when the
 * count crosses into four or fewer.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class MoveCounter : MonoBehaviour
{
	public Animator warnAnimator;
	Text label;
	private bool _isWarn;
	private int _warnMoves = 4;

	// Methods
	void Awake ()
	{
		label = GetComponent<Text> ();
		if (warnAnimator == null) {
			return;	
		}
		warnAnimator.SetBool ("On", false);
	}

	void Update ()
	{
		var count = SessionAssistant.main.MovesRemaining;
		label.text = count.ToString ();
		if (warnAnimator == null) {
			return;	
		}
		// _isWarn makes SetBool fire only on a change: going from 5 moves to 4 sets it once, not
		// every frame.
		if (count <= _warnMoves) {
			if (_isWarn) {
				return;	
			}
			warnAnimator.SetBool ("On", true);
			_isWarn = true;
		} else {
			if (!_isWarn) {
				return;	
			}
			warnAnimator.SetBool ("On", false);
			_isWarn = false;
		}
	}
}
