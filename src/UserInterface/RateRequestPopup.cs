/*
 * Decides whether to show the rating prompt from one PlayerPrefs value: 0 if the player never
 * deferred, the day of the last "later", or -1 once the player chose to rate.
 */
using System;
using LANTAVAN.Localization;
using LANTAVAN.Server;
using UnityEngine;
using UserInterface.Popups;
using UserInterface.System;

namespace UserInterface
{
    /// <summary>
    /// Asks the player to rate the game: when forced, or again some days after "later"; never
    /// again once rated.
    /// </summary>
    public static class RateRequestPopup
    {
        public const int DaysBetweenRequests = 3;
        private const int Rated = -1;

        public static void CheckRatePopup(bool force)
        {
            int today = (int)(DateTime.Now.Date - DateTime.MinValue).TotalDays;
            int laterDay = PlayerPrefs.GetInt("RateRequestLater", 0);

            if (laterDay == Rated) { return; }
            // Without force, the prompt returns only after a deferral and three days: a "later" on
            // day 100 shows it again from day 103. A player who never tapped "later" is asked only
            // when forced.
            if (!force && (laterDay == 0 || today - laterDay < DaysBetweenRequests)) { return; }

            PopupMachine.Spawn(new GenericPopup(LocalizationMediator.Localize("rateTitle"), LocalizationMediator.Localize("rateMessage"))
                .AddButton(LocalizationMediator.Localize("rateLater"), ButtonStyle.Reject, () => PlayerPrefs.SetInt("RateRequestLater", today))
                .AddButton(LocalizationMediator.Localize("rateNow"), ButtonStyle.Confirm, () =>
                {
                    // The player is marked as rated before the store opens, so the prompt never
                    // shows again.
                    PlayerPrefs.SetInt("RateRequestLater", Rated);
                    Application.OpenURL(ConfigAssistant.StoreUrl);
                })
                .HideCloseButton());
        }
    }
}
