using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Max(float a, float b) { throw new global::System.NotImplementedException(); }
        public static int Max(int a, int b) { throw new global::System.NotImplementedException(); }
        public static int Min(int a, int b) { throw new global::System.NotImplementedException(); }
        public static int CeilToInt(float f) { throw new global::System.NotImplementedException(); }
        public static int FloorToInt(float f) { throw new global::System.NotImplementedException(); }
        public static float MoveTowards(float current, float target, float maxDelta) { throw new global::System.NotImplementedException(); }
        public static float Clamp01(float value) { throw new global::System.NotImplementedException(); }
        public static int Clamp(int value, int min, int max) { throw new global::System.NotImplementedException(); }
        public static float Lerp(float a, float b, float t) { throw new global::System.NotImplementedException(); }
        public static float Atan2(float y, float x) { throw new global::System.NotImplementedException(); }
    }
}
