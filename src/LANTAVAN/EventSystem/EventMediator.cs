using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.EventSystem
{
    public static class EventMediator
    {
        public static void CheckEventProgress() { throw new global::System.NotImplementedException(); }
    }
}
