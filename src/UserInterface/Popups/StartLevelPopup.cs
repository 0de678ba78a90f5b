using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.Popups
{
    public class StartLevelPopup : Popup
    {
        public StartLevelPopup(int levelIndex) { throw new global::System.NotImplementedException(); }
    }
}
