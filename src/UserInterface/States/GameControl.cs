using LANTAVAN.Localization;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.States
{
    /// <summary>The game screen's control.</summary>
    public class GameControl : UiControl
    {
        /// <summary>The booster tip panel, with its Text; hidden until a booster tip shows.</summary>
        public GameObject boosterTip;

        /// <summary>Shows the localized booster tip on the game screen.</summary>
        public static void ShowBoosterTutTip(string localizationKey)
        {
            GameControl control = FindObjectOfType<GameControl>();
            control.boosterTip.GetComponentInChildren<Text>(true).text = LocalizationMediator.Localize(localizationKey);
            control.boosterTip.SetActive(true);
        }
    }
}
