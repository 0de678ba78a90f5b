using UserInterface.System;

namespace UserInterface.States
{
    /// <summary>
    /// The game screen: loads scene "Game" with the HUD and spawns the level it was given.
    /// </summary>
    public class MatchState : UiState
    {
        public MatchState(int levelIndex)
        {
            LevelIndex = levelIndex;
        }

        public int LevelIndex { get; private set; }
    }
}
