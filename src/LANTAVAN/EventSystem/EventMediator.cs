using LANTAVAN.Server;
using Mediators;
using UnityEngine;

namespace LANTAVAN.EventSystem
{
    /// <summary>
    /// Events open once the player has completed the configured number of levels; the messages
    /// button then shows "!" until the player looks.
    /// </summary>
    public static class EventMediator
    {
        private const string OpenedKey = "EventsOpened";

        public static void CheckEventProgress()
        {
            if (PlayerPrefs.GetInt(OpenedKey, 0) == 1) { return; }

            if (ProgressionMediator.GetCompletedLevels() < ConfigAssistant.EventLevelThreshold) { return; }

            PlayerPrefs.SetInt(OpenedKey, 1);
            MessageButton.UnseenEvents = true;
        }
    }
}
