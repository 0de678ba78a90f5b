using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public static class PurchaseValidater
{
    public static void ValidatePurchase(string productId, string currencyCode, string receipt, string signature, string price, Action<PurchaseIntegrity, string> callback) { throw new global::System.NotImplementedException(); }
}
