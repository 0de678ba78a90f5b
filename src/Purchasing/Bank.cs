using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Purchasing
{
    public static class Bank
    {
        public static int Amount(Currency currency) { throw new global::System.NotImplementedException(); }
        public static void CreditCurrency(Currency currency, int amount) { throw new global::System.NotImplementedException(); }
    }
}
