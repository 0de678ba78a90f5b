using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMax { get; set; }
        public Vector2 anchoredPosition { get; set; }
        public Rect rect { get; set; }
    }
}
