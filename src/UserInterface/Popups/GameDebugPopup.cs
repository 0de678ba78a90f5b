using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.Popups
{
    public static class GameDebugPopup
    {
        public static void SpawnSelf() { throw new global::System.NotImplementedException(); }
    }
}
