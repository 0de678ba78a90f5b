namespace Mediators.Tutorial
{
	/// <summary>The places in the game where TutorialMediator.CheckForStep is asked for a step.</summary>
	public enum GamePosition
	{
		Title,
		Landing,
		GameStart,
		InGame,
		WinPopup,
		PostGame,
		Restaurant,
		Celeb,
		SpecialDropped,
		RestaurantFromCelebWall,
		RestaurantFromCelebPopup,
		PostRegionChange,
	}
}
