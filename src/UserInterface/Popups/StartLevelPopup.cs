/*
 * Reads the level profile from the level prefab at the given zero-based index, then shows the
 * level number and the three star thresholds. Play closes the popup and then loads a MatchState
 * for the same index.
 */
using LANTAVAN.Localization;
using UserInterface.States;
using UserInterface.System;

namespace UserInterface.Popups
{
    /// <summary>
    /// The level's number and its three star scores; play starts the level.
    /// </summary>
    public class StartLevelPopup : Popup
    {
        private readonly int _levelIndex;

        public StartLevelPopup(int levelIndex)
        {
            _levelIndex = levelIndex;
        }

        protected override void OnShow()
        {
            LevelProfile profile = MatchMediator.GetLevelPrefab(_levelIndex).profile;

            // The shown number is one-based, so index 0 displays as level 1.
            SetText("Level", string.Format(LocalizationMediator.Localize("startLevelLevel"), _levelIndex + 1));
            SetText("Star1", profile.firstStarScore.ToString());
            SetText("Star2", profile.secondStarScore.ToString());
            SetText("Star3", profile.thirdStarScore.ToString());

            OnTap("Play", () =>
            {
                Close();
                StateMachine.LoadNewState(new MatchState(_levelIndex));
            });
        }
    }
}
