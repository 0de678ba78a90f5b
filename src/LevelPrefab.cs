/// <summary>
/// A level as the map and the game screen get it from MatchMediator.
/// </summary>
public class LevelPrefab
{
	public LevelProfile profile;
}
