using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Purchasing
{
    public enum Currency
    {
        Standard,
        Premium,
    }
}
