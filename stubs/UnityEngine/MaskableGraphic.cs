using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
