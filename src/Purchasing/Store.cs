using LANTAVAN.Server;
using UnityEngine;

namespace Purchasing
{
    public static class Store
    {
        /// <summary>
        /// A product priced in diamonds or coins is paid from the bank, if the player can afford it, and
        /// recorded as owned. A real-money pack goes to the billing service and is credited once paid.
        /// </summary>
        public static void Purchase(Product product)
        {
            if (product == null || product.IsPurchased())
            {
                return;
            }
            if (product.Fiat != null)
            {
                string receipt = Billing.BillingService.Buy(product.Id, product.Fiat);
                CurrencyProduct pack = product as CurrencyProduct;
                if (receipt != null && pack != null)
                {
                    WalletAssistant.FiatReceipts.Add(receipt);
                    WalletAssistant.Save();
                    Bank.CreditCurrency(pack.Currency, pack.Amount);
                }
                return;
            }
            Currency currency = product.PaidIn();
            int price = product.Price(currency);
            if (Bank.Amount(currency) < price)
            {
                Debug.Log("Store - Purchase: not enough " + currency + " for " + product.Id);
                return;
            }
            Bank.CreditCurrency(currency, -price);
            WalletAssistant.DurablePurchases.Add(product.Id);
            WalletAssistant.Save();
        }
    }
}
