/// <summary>
/// One level's rules, an entry of Resources/Levels.json. field holds the board's rows, top first:
/// ' ' no slot, '.' a plain slot, 'j' jelly, 'p' a plate, 'b' both.
/// </summary>
public class LevelProfile
{
	public int firstStarScore;
	public int secondStarScore;
	public int thirdStarScore;
	public FieldTarget target;
	public Limitation limitation;
	public int moves;
	public int droppables;
	public int[] bombCount = new int[3];
	public int[] colorMask = { 0, 1, 2, 3, 4, 5 };
	public int[] countOfEachTargetCount = new int[6];
	public string[] field = new string[0];
	public bool isHardLevel;
}
