/// <summary>
/// The three star ranks a level can award, first to third.
/// </summary>
public enum StarType
{
	First,
	Second,
	Third
}
