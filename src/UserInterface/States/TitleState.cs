/*
 * The title screen: BeginState lets UiState load the Title scene, the Ui_Title view and the title
 * sound package, then asks the tutorial for a step at the title position, and TitleControl's
 * TapPlay moves the state machine to a new LandingState.
 */
using Mediators.Tutorial;
using UserInterface.System;

namespace UserInterface.States
{
    /// <summary>
    /// The title screen; its play button goes to the map.
    /// </summary>
    public class TitleState : UiState
    {
        public override string SceneToLoad
        {
            get { return "Title"; }
        }

        protected override string UiToLoad
        {
            get { return "Ui_Title"; }
        }

        protected override string SoundPackageToLoad
        {
            get { return "SoundPackages/TitleSoundPackage"; }
        }

        public override void BeginState()
        {
            base.BeginState();

            TutorialMediator.CheckForStep(GamePosition.Title);
        }
    }

    public class TitleControl : UiControl
    {
        public void TapPlay()
        {
            StateMachine.LoadNewState(new LandingState(true));
        }
    }
}
