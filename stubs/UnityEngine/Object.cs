using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        public static void Destroy(Object obj) { throw new global::System.NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new global::System.NotImplementedException(); }
        public static T Instantiate<T>(T original) where T : Object { throw new global::System.NotImplementedException(); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { throw new global::System.NotImplementedException(); }
        public static T FindObjectOfType<T>() where T : Object { throw new global::System.NotImplementedException(); }
        public static T[] FindObjectsOfType<T>() where T : Object { throw new global::System.NotImplementedException(); }
        public static implicit operator bool(Object exists) { throw new global::System.NotImplementedException(); }
        public static bool operator ==(Object x, Object y) { throw new global::System.NotImplementedException(); }
        public static bool operator !=(Object x, Object y) { throw new global::System.NotImplementedException(); }
        public override bool Equals(object other) { throw new global::System.NotImplementedException(); }
        public override int GetHashCode() { throw new global::System.NotImplementedException(); }
    }
}
