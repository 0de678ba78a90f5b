using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.Popups
{
    public static class VersionCheckPopup
    {
        public static bool VersionCheck() { throw new global::System.NotImplementedException(); }
    }
}
