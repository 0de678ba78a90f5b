// Stand-in for the GameAnalytics SDK: keeps every call it is sent, in order, and logs it.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum EventKind { Design, Progression, Business, Resource }

    public static class GameAnalytics
    {
        /// <summary>What the game sent, one line a call, in order.</summary>
        public static List<string> Sent { get; private set; } = new List<string>();

        public static void Initialize(string gameKey, string secretKey, bool firstPlay)
        {
            Record(string.Format("Initialize {0} {1} firstPlay={2}", gameKey, secretKey, firstPlay));
        }

        /// <summary>A user field or a custom dimension ("dimension01".."dimension03").</summary>
        public static void Set(string field, object value)
        {
            Record(field + "=" + value);
        }

        /// <summary>An event of its kind: its id (parts split by ':') and its values.</summary>
        public static void AddEvent(EventKind kind, string id, params object[] values)
        {
            Record(kind + " " + id + (values.Length > 0 ? " " + string.Join(" ", values) : ""));
        }

        static void Record(string line)
        {
            Sent.Add(line);
            Debug.Log("GameAnalytics: " + line);
        }
    }
}
