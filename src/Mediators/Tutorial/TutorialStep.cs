using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Mediators.Tutorial
{
    public class TutorialStep
    {
        public GamePosition GamePosition;
        public IsReady IsReady;
        public Action action;
    }
}
