using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators.Tutorial
{
    public class TutorialSet
    {
        public TutorialSet(string id, List<TutorialStep> steps, int level, Action onComplete = null, ScreenPos position = default(ScreenPos)) { throw new global::System.NotImplementedException(); }
    }
}
