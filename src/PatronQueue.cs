using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class PatronQueue
{
    public static Vector2 LevelPair { get; set; }
    public static int Level { get; set; }
}
