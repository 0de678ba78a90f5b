/*
 * Opens a generic popup of test cheats: grants of coins and diamonds, and a shortcut that records
 * a level as won with its third-star score and three stars before loading the landing state for
 * that level.
 */
using Mediators;
using Purchasing;
using UserInterface.States;
using UserInterface.System;

namespace UserInterface.Popups
{
    /// <summary>
    /// The debug panel: currency and level shortcuts for testing the game.
    /// </summary>
    public static class GameDebugPopup
    {
        public static void SpawnSelf()
        {
            PopupMachine.Spawn(new GenericPopup("Debug", "Cheats for testing")
                .AddButton("+1000 coins", ButtonStyle.Confirm, () => Bank.CreditCurrency(Currency.Standard, 1000))
                .AddButton("+100 diamonds", ButtonStyle.Confirm, () => Bank.CreditCurrency(Currency.Premium, 100))
                .AddButton("Win next level", ButtonStyle.Confirm, () =>
                {
                    // The completed-level count is used as the index of the level to win.
                    int level = ProgressionMediator.GetCompletedLevels();
                    ProgressionMediator.CompleteLevel(level, MatchMediator.GetLevelPrefab(level).profile.thirdStarScore, 3);
                    StateMachine.LoadNewState(new LandingState(level));
                }));
        }
    }
}
