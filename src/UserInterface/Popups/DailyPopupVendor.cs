/*
 * Hands out at most one daily reward popup per calendar day, tracked by a day number in
 * PlayerPrefs. The day is recorded when the popup is created, before the coins are collected.
 */
using System;
using Purchasing;
using UnityEngine;
using UserInterface.System;

namespace UserInterface.Popups
{
    /// <summary>
    /// The daily reward: one popup a calendar day.
    /// </summary>
    public static class DailyPopupVendor
    {
        public const int DailyCoins = 100;

        public static Popup GetDailyPopup()
        {
            // Counts whole local days since DateTime.MinValue, so the value changes at local
            // midnight.
            int today = (int)(DateTime.Now.Date - DateTime.MinValue).TotalDays;
            if (PlayerPrefs.GetInt("DailyPopupDay", 0) == today) { return null; }

            PlayerPrefs.SetInt("DailyPopupDay", today);
            return new RewardPopup("Reward_Daily", () => Bank.CreditCurrency(Currency.Standard, DailyCoins), DailyCoins);
        }
    }
}
