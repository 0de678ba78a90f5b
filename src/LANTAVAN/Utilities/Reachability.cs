using UnityEngine;
using LANTAVAN.Server;

namespace LANTAVAN.Utilities
{
    public static class Reachability
    {
        static float? _lastWarningTime;

        /// <summary>
        /// True when the device has a network. Otherwise false, with a warning (at most once per
        /// the config's reachabilityDisplayInterval seconds) unless asked not to.
        /// </summary>
        public static bool IsReachable(bool showWarning = true)
        {
            bool reachable = Application.internetReachability != NetworkReachability.NotReachable;

            if (!reachable && showWarning && (!_lastWarningTime.HasValue || Time.time - _lastWarningTime.Value >= ConfigAssistant.ReachabilityDisplayInterval))
            {
                _lastWarningTime = Time.time;
                Debug.LogWarning("Reachability - No internet connection.");
            }

            return reachable;
        }
    }
}
