using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) { throw new global::System.NotImplementedException(); }
        public static Vector3 zero { get; set; }
        public static Vector3 one { get; set; }
        public static Vector3 forward { get; set; }
        public Vector3 normalized { get { throw new global::System.NotImplementedException(); } }
        public static Vector3 Cross(Vector3 lhs, Vector3 rhs) { throw new global::System.NotImplementedException(); }
        public static float Distance(Vector3 a, Vector3 b) { throw new global::System.NotImplementedException(); }
        public static Vector3 operator *(Vector3 a, float d) { throw new global::System.NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new global::System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a) { throw new global::System.NotImplementedException(); }
    }
}
