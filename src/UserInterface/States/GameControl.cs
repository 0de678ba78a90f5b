using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.States
{
    public class GameControl : UiControl
    {
        public static void ShowBoosterTutTip(string localizationKey) { throw new global::System.NotImplementedException(); }
    }
}
