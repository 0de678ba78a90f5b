/*
 * Gives where on screen a tutorial set's tips are placed.
 */
namespace Mediators.Tutorial
{
	public enum ScreenPos
	{
		BottomCenter,
	}
}
