using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class MatchRunner
{
    public static bool IsSpawned() { throw new global::System.NotImplementedException(); }
}
