using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { throw new global::System.NotImplementedException(); }
        public bool GetBool(string name) { throw new global::System.NotImplementedException(); }
        public void SetTrigger(string name) { throw new global::System.NotImplementedException(); }
    }
}
