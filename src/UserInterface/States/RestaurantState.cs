/*
 * Restaurant-screen state that shows either the player's saved restaurant or friend data passed to
 * the constructor. BeginState shows the currency bar and builds through the shared
 * RestaurantBuilder. Only afterwards, and only if this state is still current, does it check the
 * restaurant tutorial step. Escape goes back to the landing state.
 */
using Mediators.Tutorial;
using UserInterface.Overlays;
using UserInterface.System;

namespace UserInterface.States
{
    /// <summary>
    /// The restaurant screen: the player's own restaurant, or a friend's when one is given.
    /// </summary>
    public class RestaurantState : UiState
    {
        /// <summary>
        /// Stays null for the player's own restaurant; IsViewingFriend tests exactly that.
        /// </summary>
        private RestaurantBuilding.RestaurantData _friend;

        public RestaurantState()
        {
        }

        public RestaurantState(RestaurantBuilding.RestaurantData friend)
        {
            _friend = friend;
        }

        public bool IsViewingFriend
        {
            get { return _friend != null; }
        }

        public override string SceneToLoad
        {
            get { return "Restaurant"; }
        }

        protected override string UiToLoad
        {
            get { return "Ui_Restaurant"; }
        }

        protected override string SoundPackageToLoad
        {
            get { return "SoundPackages/RestaurantSoundPackage"; }
        }

        public override void BeginState()
        {
            base.BeginState();

            // The currency bar is shown before building, while the state is current.
            CurrencyBar.Instance.Show(true);

            RestaurantBuilder builder = RestaurantBuilder.Instance;
            if (IsViewingFriend)
            {
                builder.ViewFriendRestaurant(_friend);
            }
            else
            {
                builder.BuildRestaurant(builder.GetUserData(), true);
            }

            // A missing bundle has already sent the player back to the map.
            if (StateMachine.State == this)
            {
                TutorialMediator.CheckForStep(GamePosition.Restaurant);
            }
        }

        public override void Escape()
        {
            base.Escape();

            StateMachine.LoadNewState(new LandingState());
        }
    }
}
