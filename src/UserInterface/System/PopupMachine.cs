using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.System
{
    public static class PopupMachine
    {
        public static bool IsPopupActive { get; set; }
        public static void Spawn(Popup popup, bool concurrent = false) { throw new global::System.NotImplementedException(); }
    }
}
