using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { throw new global::System.NotImplementedException(); }
        public Coroutine StartCoroutine(string methodName) { throw new global::System.NotImplementedException(); }
    }
}
