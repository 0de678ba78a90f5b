using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public virtual float value { get; set; }
    }
}
