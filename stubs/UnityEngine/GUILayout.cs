using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { throw new global::System.NotImplementedException(); }
        public static bool Button(string text, params GUILayoutOption[] options) { throw new global::System.NotImplementedException(); }
    }
}
