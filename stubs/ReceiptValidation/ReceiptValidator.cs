// Stand-in for the receipt-validation service: a receipt is not valid, unless a test sets another answer.
using System;
using UnityEngine;

namespace ReceiptValidation
{
    public static class ReceiptValidator
    {
        /// <summary>The service's answer: false (not valid) unless a test sets it.</summary>
        public static bool Valid { get; set; }

        /// <summary>The error the service reports, or null; set by a test.</summary>
        public static string Error { get; set; }

        public static void Validate(string productId, string currencyCode, string receipt, string signature, string price, Action<bool, string> answer)
        {
            Debug.Log(string.Format("ReceiptValidation: {0} {1} {2} -> valid={3}", productId, price, currencyCode, Valid));
            answer(Valid, Error);
        }
    }
}
