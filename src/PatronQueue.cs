using UnityEngine;
using LANTAVAN.Server;

/// <summary>
/// The patron level of the player's restaurant: every WorthPerLevel of the restaurant's worth
/// brings one more level of patrons.
/// </summary>
public static class PatronQueue
{
	public const int WorthPerLevel = 500;

	/// <summary>x: the patron level; y: how far (0..1) the restaurant is towards the next.</summary>
	public static Vector2 LevelPair
	{
		get
		{
			int worth = RestaurantStateAssistant.Load ().worth;
			return new Vector2 (worth / WorthPerLevel + 1, (worth % WorthPerLevel) / (float)WorthPerLevel);
		}
	}

	public static int Level
	{
		get { return (int)LevelPair.x; }
	}
}
