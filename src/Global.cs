using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class Global
{
    public static CurrencyDisplay PremiumCurrencyDisplay { get; set; }
}
