using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.Popups
{
    public static class DailyPopupVendor
    {
        public static Popup GetDailyPopup() { throw new global::System.NotImplementedException(); }
    }
}
