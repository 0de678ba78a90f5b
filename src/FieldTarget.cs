/// <summary>
/// What a level asks for beyond its star scores.
/// </summary>
public enum FieldTarget
{
	Score,
	Jelly,
	Block,
	Color,
	Droppable,
	BombFire
}
