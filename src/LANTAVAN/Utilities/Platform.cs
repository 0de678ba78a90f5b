using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Utilities
{
    public static class Platform
    {
        public static string GetCurrentPlatform(bool isDebug) { throw new global::System.NotImplementedException(); }
    }
}
