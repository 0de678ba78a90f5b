using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core.LocalData
{
    public class Wallet
    {
        public int PremCurrency;
        public int StdCurrency;
        public List<string> DurablePurchases;
        public List<string> FiatReceipts;
        public List<string> VirtualReceipts;
    }
}
