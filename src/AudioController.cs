using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Plays the clips of the sound package the current state loaded. There is no audio device: a clip
/// that plays is written to the log.
/// </summary>
public class AudioController : MonoBehaviour
{
	public static AudioController Instance { get; private set; }

	/// <summary>Sound on or off, kept in PlayerPrefs.</summary>
	public static bool SoundOn
	{
		get { return PlayerPrefs.GetInt ("SoundOn", 1) == 1; }
		set { PlayerPrefs.SetInt ("SoundOn", value ? 1 : 0); }
	}

	private List<string> _clips = new List<string> ();

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>Reads a package: a JSON array of clip names in Resources; none means no clips.</summary>
	public void LoadSoundPackage (string path)
	{
		TextAsset package = path == null ? null : Resources.Load<TextAsset> (path);
		_clips = package == null ? new List<string> () : JsonConvert.DeserializeObject<List<string>> (package.text);
	}

	public void PlaySound (string soundName, float volume = 1f, bool loop = false, float pitchVariance = 0.1f, float delay = 0f, float pitch = 1f)
	{
		if (!_clips.Contains (soundName)) {
			Debug.LogWarning ("AudioController - no clip " + soundName);
			return;
		}
		if (!SoundOn) { return; }

		string line = string.Format ("AudioController - play {0} (volume {1}, pitch {2} +-{3}, loop {4})", soundName, volume, pitch, pitchVariance, loop);
		if (delay > 0f) {
			StartCoroutine (PlayLater (line, delay));
		} else {
			Debug.Log (line);
		}
	}

	IEnumerator PlayLater (string line, float delay)
	{
		yield return new WaitForSeconds (delay);
		Debug.Log (line);
	}
}
