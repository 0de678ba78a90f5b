using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators.Tutorial
{
    public static class TutorialMediator
    {
        public static List<string> CheckPointsCleared { get; set; }
        public static void CheckForStep(GamePosition position) { throw new global::System.NotImplementedException(); }
    }
}
