using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get; set; }
        public Transform parent { get; set; }
        public int childCount { get; set; }
        public void SetParent(Transform parent) { throw new global::System.NotImplementedException(); }
        public void SetParent(Transform parent, bool worldPositionStays) { throw new global::System.NotImplementedException(); }
        public void SetAsLastSibling() { throw new global::System.NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new global::System.NotImplementedException(); }
    }
}
