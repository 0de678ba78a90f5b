using UnityEngine;
using UserInterface.System;

namespace UserInterface
{
    /// <summary>
    /// Asks whether the game may send notifications; the answer is kept in PlayerPrefs.
    /// </summary>
    public class NotificationsPopup : Popup
    {
        protected override void OnShow()
        {
            OnTap("Allow", () => Answer(1));
            OnTap("Deny", () => Answer(0));
        }

        private void Answer(int allowed)
        {
            PlayerPrefs.SetInt("NotificationsAllowed", allowed);
            Close();
        }
    }
}
