using System;
using ReceiptValidation;

public static class PurchaseValidater
{
    /// <summary>Asks the receipt-validation service about a purchase and calls back with its answer
    /// (Unverified when the service reports an error) and the error, if any.</summary>
    public static void ValidatePurchase(string productId, string currencyCode, string receipt, string signature, string price, Action<PurchaseIntegrity, string> callback)
    {
        ReceiptValidator.Validate(productId, currencyCode, receipt, signature, price, (valid, error) =>
        {
            callback(error != null ? PurchaseIntegrity.Unverified : valid ? PurchaseIntegrity.Valid : PurchaseIntegrity.Invalid, error);
        });
    }
}
