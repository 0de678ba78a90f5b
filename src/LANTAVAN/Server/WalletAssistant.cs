using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public static class WalletAssistant
    {
        public static List<string> DurablePurchases { get; set; }
        public static List<string> FiatReceipts { get; set; }
    }
}
