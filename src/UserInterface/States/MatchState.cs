/*
 * Game-screen state for one level. It names the scene, UI and sound package for the base state,
 * then spawns the level and checks for a game-start tutorial step. Escape returns to the landing
 * state.
 */
using Mediators.Tutorial;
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

        public override string SceneToLoad { get { return "Game"; } }
        protected override string UiToLoad { get { return "Ui_Game"; } }
        protected override string SoundPackageToLoad { get { return "SoundPackages/GameSoundPackage"; } }

        public override void BeginState()
        {
            base.BeginState();
            // LevelIndex is fixed at construction, so playing another level needs a new
            // MatchState.
            MatchRunner.Spawn(LevelIndex);
            TutorialMediator.CheckForStep(GamePosition.GameStart);
        }

        public override void Escape()
        {
            base.Escape();

            StateMachine.LoadNewState(new LandingState());
        }
    }
}
