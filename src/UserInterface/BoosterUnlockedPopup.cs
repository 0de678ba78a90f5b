using LANTAVAN.Localization;
using LANTAVAN.Server;
using UserInterface.System;

namespace UserInterface
{
    /// <summary>
    /// Tells the player a booster is unlocked: its name, what it does and how many they get.
    /// </summary>
    public class BoosterUnlockedPopup : Popup
    {
        private readonly string _boosterName;
        private readonly BoosterType _type;
        private readonly int _amount;

        public BoosterUnlockedPopup(string boosterName, BoosterType type, int amount)
        {
            _boosterName = boosterName;
            _type = type;
            _amount = amount;
        }

        protected override void OnShow()
        {
            SetText("Name", LocalizationMediator.Localize("booster" + _boosterName));
            SetText("Description", LocalizationMediator.Localize("booster" + _type + "Desc"));
            SetText("Amount", "x" + _amount);
        }
    }
}
