using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface
{
    public class BoosterUnlockedPopup : Popup
    {
        public BoosterUnlockedPopup(string boosterName, LANTAVAN.Server.BoosterType type, int amount) { throw new global::System.NotImplementedException(); }
    }
}
