using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }
        public static float time { get; set; }
    }
}
