using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorials
{
    public class RegionIntroPopup : UserInterface.System.Popup
    {
        public RegionIntroPopup() { throw new global::System.NotImplementedException(); }
    }
}
