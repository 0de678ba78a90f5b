// Stand-in for the AppsFlyer attribution SDK: keeps every call it is sent, in order, and logs it.
using System.Collections.Generic;
using UnityEngine;

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        /// <summary>What the game sent, one line a call, in order.</summary>
        public static List<string> Sent { get; private set; } = new List<string>();

        public static void Start(string devKey, string appId, string googleKey, bool firstLaunch)
        {
            Record(string.Format("Start {0} {1} {2} firstLaunch={3}", devKey, appId, googleKey, firstLaunch));
        }

        public static void SetUserData(string field, object value)
        {
            Record(field + "=" + value);
        }

        /// <summary>An in-app event with its values, given as name, value pairs.</summary>
        public static void TrackEvent(string name, params object[] values)
        {
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                name += " " + values[i] + "=" + values[i + 1];
            }
            Record(name);
        }

        static void Record(string line)
        {
            Sent.Add(line);
            Debug.Log("AppsFlyer: " + line);
        }
    }
}
