using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators
{
    public static class ProgressionMediator
    {
        public static int GetCompletedRegions() { throw new global::System.NotImplementedException(); }
        public static int GetCompletedLevels() { throw new global::System.NotImplementedException(); }
        public static int GetLevelStars(int levelIndex) { throw new global::System.NotImplementedException(); }
        public static void CompleteLevel(int levelIndex, int score, int stars) { throw new global::System.NotImplementedException(); }
    }
}
