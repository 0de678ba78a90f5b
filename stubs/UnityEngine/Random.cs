using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Random
    {
        public static int Range(int min, int max) { throw new global::System.NotImplementedException(); }
    }
}
