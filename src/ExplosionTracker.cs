using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class ExplosionTracker
{
    public static int GetByIndex(int index) { throw new global::System.NotImplementedException(); }
}
