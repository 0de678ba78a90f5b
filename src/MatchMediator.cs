using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The levels of Resources/Levels.json and the level that is running.
/// </summary>
public static class MatchMediator
{
	class LevelData
	{
		public List<int> questLevels = new List<int> ();
		public List<LevelProfile> levels = new List<LevelProfile> ();
	}

	static LevelData _data;

	static LevelData Data {
		get { return _data ?? (_data = JsonConvert.DeserializeObject<LevelData> (Resources.Load<TextAsset> ("Levels").text)); }
	}

	public static GameObject CurrentPayload { get; private set; }
	public static LevelProfile CurrentProfile { get; private set; }
	public static int CurrentLevelIndex { get; private set; }

	public static LevelPrefab GetLevelPrefab (int levelIndex)
	{
		return new LevelPrefab { profile = Data.levels [levelIndex] };
	}

	public static bool IsQuestLevel (int levelIndex)
	{
		return Data.questLevels.Contains (levelIndex);
	}

	/// <summary>
	/// The droppables of the running level that have not reached the bottom yet.
	/// </summary>
	public static int DroppablesRemaining ()
	{
		if (CurrentProfile == null || SessionAssistant.main == null) {
			return 0;
		}
		return Mathf.Max (CurrentProfile.droppables - SessionAssistant.main.dropped, 0);
	}

	/// <summary>
	/// Makes levelIndex the running level with a new payload, the root of its objects.
	/// </summary>
	public static GameObject Begin (int levelIndex)
	{
		if (CurrentPayload != null) {
			Object.Destroy (CurrentPayload);
		}
		CurrentProfile = GetLevelPrefab (levelIndex).profile;
		CurrentLevelIndex = levelIndex;
		CurrentPayload = new GameObject ("Level " + (levelIndex + 1));
		return CurrentPayload;
	}
}
