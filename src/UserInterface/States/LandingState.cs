/*
 * Defines the landing menu state: the scene, UI and sound package it loads, and what runs when it
 * begins. That covers an optional config refresh, the currency bar, celebrity and feed updates,
 * achievement checks, the landing tutorial step and, when requested, the daily popup. FromIndex
 * tells the level buttons which level the player returned from, with -1 for none.
 */
using UnityEngine;
using Mediators;
using LANTAVAN.Localization;
using LANTAVAN.Utilities;
using LANTAVAN.Server;
using Mediators.Tutorial;
using Tutorials;
using UserInterface.Popups;
using UserInterface.Overlays;
using UserInterface.System;

namespace UserInterface.States
{
    public class LandingState : UiState
    {
        private bool _showPopup;

        public LandingState()
        {
            // -1 matches no level index, so no button plays its entry or stamp-driven focus.
            FromIndex = -1;
        }

        public LandingState(int fromIndex)
        {
            FromIndex = fromIndex;
        }

        public LandingState(bool showPopup) {
            FromIndex = -1;
            _showPopup = showPopup;
        }

        public int FromIndex { get; private set; }

        public override string SceneToLoad
        {
            get { return "Menu"; }
        }

        protected override string UiToLoad
        {
            get { return "Ui_Landing"; }
        }

        protected override string SoundPackageToLoad
        {
            get { return "SoundPackages/LandingSoundPackage"; }
        }

        public override void BeginState()
        {
            base.BeginState();

            // Config is requested only when the network is reachable and a fetch is due;
            // ConfigUpdate ignores the result and only runs the version check.
            if (Reachability.IsReachable(false) && ConfigAssistant.ConfigFetchRequired())
            {
                ConfigAssistant.RetrieveConfig(ConfigUpdate);
            }

            CurrencyBar.Instance.Show(true);

            CelebrityHandler.CelebrityStartCheck();
            FeedHandler.Instance.SetFreezeOnCurrent(false);
            FeedHandler.Instance.TriggerContinuedFeed();

            AchievementTriggers.UnlockShiningStar();
            AchievementTriggers.UpdateLevelProgressAchievements();

            TutorialMediator.CheckForStep(GamePosition.Landing);

            if (_showPopup)
            {
                SpawnDailyPopup();
            }
        }

        public override void Escape()
        {
            base.Escape();

            StateMachine.LoadNewState(new TitleState());
        }

        private void SpawnDailyPopup()
        {
            // The daily popup waits until no popup is open and the "notification" tutorial
            // checkpoint is cleared; a null popup from the vendor means there is nothing to show.
            if (PopupMachine.IsPopupActive || !TutorialMediator.CheckPointsCleared.Contains("notification")) { return; }

            Popup dailyPopup = DailyPopupVendor.GetDailyPopup();

            if (dailyPopup != null)
            {
                PopupMachine.Spawn(dailyPopup);
            }
        }

        private void ConfigUpdate(ServerResult serverResult)
        {
            if (VersionCheckPopup.VersionCheck()) { Debug.Log("Binary update available"); }
        }
    }
}
