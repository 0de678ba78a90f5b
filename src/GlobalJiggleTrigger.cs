using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class GlobalJiggleTrigger
{
    public static void StartJiggle(string id) { throw new global::System.NotImplementedException(); }
}
