using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Utilities
{
    public static class Reachability
    {
        public static bool IsReachable(bool showWarning = true) { throw new global::System.NotImplementedException(); }
    }
}
