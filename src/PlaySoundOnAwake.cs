using UnityEngine;

/// <summary>
/// Plays a sound when the object wakes, and again when asked.
/// </summary>
public class PlaySoundOnAwake : MonoBehaviour
{
	public string soundName;

	void Awake ()
	{
		PlaySoundOnce ();
	}

	public void PlaySoundOnce ()
	{
		AudioController.Instance.PlaySound (soundName);
	}
}
