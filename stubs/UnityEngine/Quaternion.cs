using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get; set; }
        public static Quaternion AngleAxis(float angle, Vector3 axis) { throw new global::System.NotImplementedException(); }
    }
}
