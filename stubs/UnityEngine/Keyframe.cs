using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Keyframe
    {
        public Keyframe(float time, float value) { throw new global::System.NotImplementedException(); }
        public int tangentMode { get; set; }
    }
}
