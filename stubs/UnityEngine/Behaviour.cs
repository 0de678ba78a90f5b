using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled { get; set; }
    }
}
