using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class MatchMediator
{
    public static GameObject CurrentPayload { get; set; }
    public static LevelProfile CurrentProfile { get; set; }
    public static int CurrentLevelIndex { get; set; }
    public static LevelPrefab GetLevelPrefab(int levelIndex) { throw new global::System.NotImplementedException(); }
    public static bool IsQuestLevel(int levelIndex) { throw new global::System.NotImplementedException(); }
    public static int DroppablesRemaining() { throw new global::System.NotImplementedException(); }
}
