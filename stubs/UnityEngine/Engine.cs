// Stand-in only, not part of Unity: the host's handle on the stand-in engine's player loop.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The fixed time step of a frame: 60 frames a second.</summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>Every line written to the log since the last Reset, in order.</summary>
        public static List<string> LogLines { get { throw new global::System.NotImplementedException(); } }

        /// <summary>A new empty scene, time 0, an empty log, PlayerPrefs and persistentDataPath
        /// read anew from the folder that GAME_DATA_PATH names.</summary>
        public static void Reset() { throw new global::System.NotImplementedException(); }

        /// <summary>Runs one frame of the player loop, or as many as asked.</summary>
        public static void Step(int frames = 1) { throw new global::System.NotImplementedException(); }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds) { throw new global::System.NotImplementedException(); }

        /// <summary>Taps an active, interactable Button by its hierarchy path ("Root/Child/Button",
        /// roots by name), or a GUILayout.Button by its label. False when there is none.</summary>
        public static bool Tap(string pathOrLabel) { throw new global::System.NotImplementedException(); }

        /// <summary>The active object at a hierarchy path, or null.</summary>
        public static GameObject Find(string path) { throw new global::System.NotImplementedException(); }

        /// <summary>The screen as text: every active object by path, with its Text and GUI labels.</summary>
        public static string Describe() { throw new global::System.NotImplementedException(); }
    }
}
