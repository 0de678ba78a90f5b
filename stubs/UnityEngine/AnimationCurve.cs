using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class AnimationCurve
    {
        public AnimationCurve(params Keyframe[] keys) { throw new global::System.NotImplementedException(); }
        public float Evaluate(float time) { throw new global::System.NotImplementedException(); }
        public void SmoothTangents(int index, float weight) { throw new global::System.NotImplementedException(); }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) { throw new global::System.NotImplementedException(); }
    }
}
