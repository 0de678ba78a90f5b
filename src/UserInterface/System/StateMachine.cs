using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.System
{
    public static class StateMachine
    {
        public static IState State { get; set; }
        public static void LoadNewState(IState state) { throw new global::System.NotImplementedException(); }
        public static event global::System.Action<IState> OnStateEnding { add { } remove { } }
    }
}
