namespace LANTAVAN.Server.Core.LocalData
{
    using System.Collections.Generic;

    /// <summary>The player's wallet on this device.</summary>
    public class Wallet
    {
        public int PremCurrency;
        public int StdCurrency;
        public List<string> DurablePurchases = new List<string>();
        public List<string> FiatReceipts = new List<string>();
        public List<string> VirtualReceipts = new List<string>();
    }
}
