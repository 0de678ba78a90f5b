using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue) { throw new global::System.NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new global::System.NotImplementedException(); }
    }
}
