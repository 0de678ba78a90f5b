using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Localization
{
    public static class LocalizationMediator
    {
        public static string Localize(string key) { throw new global::System.NotImplementedException(); }
    }
}
