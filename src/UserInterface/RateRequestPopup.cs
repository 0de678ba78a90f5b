using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public static class RateRequestPopup
    {
        public static void CheckRatePopup(bool force) { throw new global::System.NotImplementedException(); }
    }
}
