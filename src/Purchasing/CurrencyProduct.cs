using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Purchasing
{
    public class CurrencyProduct : Product
    {
        public Currency Currency { get; set; }
        public int Amount { get; set; }
    }
}
