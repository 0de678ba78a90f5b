using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface
{
    public static class TooterFeedPopUp
    {
        public static bool Freeze { get; set; }
    }
}
