using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.System;

namespace UserInterface.States
{
    public class RestaurantControl : UiControl
    {
        public static void PulseBackButton() { throw new global::System.NotImplementedException(); }
        public RestaurantStatBar GetStatBar() { throw new global::System.NotImplementedException(); }
        public void ToggleLoading(bool on) { throw new global::System.NotImplementedException(); }
    }
}
