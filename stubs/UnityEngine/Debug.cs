using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { throw new global::System.NotImplementedException(); }
        public static void LogWarning(object message) { throw new global::System.NotImplementedException(); }
        public static void LogError(object message) { throw new global::System.NotImplementedException(); }
    }
}
