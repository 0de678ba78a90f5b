/// <summary>
/// Spawns a level: a new payload holding its board and its session.
/// </summary>
public static class MatchRunner
{
	static bool _spawned;

	public static bool IsSpawned ()
	{
		return _spawned && MatchMediator.CurrentPayload != null;
	}

	public static void Spawn (int levelIndex)
	{
		_spawned = false;
		var payload = MatchMediator.Begin (levelIndex);
		ExplosionTracker.Clear ();
		payload.AddComponent<FieldAssistant> ().Build (MatchMediator.CurrentProfile.field);
		payload.AddComponent<SessionAssistant> ().Begin (MatchMediator.CurrentProfile);
		_spawned = true;
	}
}
