using UnityEngine;

/// <summary>
/// The running level's score, moves, colours still needed and droppables dropped. The board
/// updates them as the level is played.
/// </summary>
public class SessionAssistant : MonoBehaviour
{
	public static SessionAssistant main;
	public int score;
	public int dropped;
	public int[] countOfEachTargetCount;

	public int MovesRemaining { get; set; }

	void Awake ()
	{
		main = this;
	}

	void OnDestroy ()
	{
		if (main == this) {
			main = null;
		}
	}

	public void Begin (LevelProfile profile)
	{
		score = 0;
		dropped = 0;
		MovesRemaining = profile.moves;
		countOfEachTargetCount = (int[])profile.countOfEachTargetCount.Clone ();
	}
}
