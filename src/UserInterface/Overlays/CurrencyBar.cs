using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.Overlays
{
    public class CurrencyBar : MonoBehaviour
    {
        public static CurrencyBar Instance { get; set; }
        public void Show(bool show) { throw new global::System.NotImplementedException(); }
        public bool IsShown() { throw new global::System.NotImplementedException(); }
        public void OverrideSorting(DisplayType type, bool overrideSorting) { throw new global::System.NotImplementedException(); }
        public enum DisplayType
        {
            Coins,
        }
    }
}
