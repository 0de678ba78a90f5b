using LANTAVAN.Localization;
using UnityEngine.UI;

/// <summary>
/// A combo pop-up; its text is given, or the localized combo text of an index.
/// </summary>
public class ComboBubble : PoolableMonoBehaviour
{
	public Text text;

	public void SetText (string value)
	{
		text.text = value;
	}

	public void SetText (int index)
	{
		SetText (LocalizationMediator.Localize ("combo" + index));
	}

	void Update ()
	{
		// Returns to the pool, which hides it, once its animation stops.
		if (!GetComponent<UnityEngine.Animation> ().isPlaying) {
			Return ();
		}
	}
}
