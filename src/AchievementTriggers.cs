using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class AchievementTriggers
{
    public static void UnlockShiningStar() { throw new global::System.NotImplementedException(); }
    public static void UpdateLevelProgressAchievements() { throw new global::System.NotImplementedException(); }
}
