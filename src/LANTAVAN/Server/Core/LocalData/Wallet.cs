/*
 * Local wallet: premium and standard currency, owned durable products, and fiat and virtual
 * receipt lists.
 */
namespace LANTAVAN.Server.Core.LocalData
{
    using System.Collections.Generic;

    public class Wallet
    {
        public int PremCurrency;
        public int StdCurrency;
        public List<string> DurablePurchases = new List<string>();
        public List<string> FiatReceipts = new List<string>();
        public List<string> VirtualReceipts = new List<string>();
    }
}
