/*
 * Shows a localized reward title and the amount as "xN". Collect closes the popup, then runs the
 * collect action if there is one. The popup only displays the amount; crediting it is left to the
 * action.
 */
using LANTAVAN.Localization;
using UserInterface.System;

namespace UserInterface
{
    /// <summary>
    /// A reward to collect; the action runs when it is collected.
    /// </summary>
    public class RewardPopup : Popup
    {
        private readonly string _rewardId;
        private readonly global::System.Action _onCollect;
        private readonly int _amount;

        public RewardPopup(string rewardId, global::System.Action onCollect, int amount)
        {
            _rewardId = rewardId;
            _onCollect = onCollect;
            _amount = amount;
        }

        protected override void OnShow()
        {
            SetText("Title", LocalizationMediator.Localize(_rewardId));
            SetText("Amount", "x" + _amount);
            OnTap("Collect", () =>
            {
                Close();
                if (_onCollect != null) { _onCollect(); }
            });
        }
    }
}
