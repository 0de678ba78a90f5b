using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public GameObject(string name) { throw new global::System.NotImplementedException(); }
        public Transform transform { get; set; }
        public GameObject gameObject { get; set; }
        public bool activeSelf { get; set; }
        public bool activeInHierarchy { get; set; }
        public void SetActive(bool value) { throw new global::System.NotImplementedException(); }
        public T GetComponent<T>() { throw new global::System.NotImplementedException(); }
        public T AddComponent<T>() where T : Component { throw new global::System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() { throw new global::System.NotImplementedException(); }
        public static GameObject Find(string name) { throw new global::System.NotImplementedException(); }
    }
}
