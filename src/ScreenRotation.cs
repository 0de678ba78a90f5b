using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class ScreenRotation
{
    public static bool AllowLandscape { get; set; }
}
