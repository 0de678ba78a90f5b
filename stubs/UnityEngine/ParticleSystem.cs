using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public float duration { get; set; }
        public float startLifetime { get; set; }
        public uint randomSeed { get; set; }
        public bool playOnAwake { get; set; }
        public void Play(bool withChildren) { throw new global::System.NotImplementedException(); }
    }
}
