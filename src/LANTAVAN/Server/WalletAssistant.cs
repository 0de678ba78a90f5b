/*
 * Keeps one wallet in memory, loaded from the Wallet file on first access, or a new empty wallet
 * when no file exists. Every currency change writes it back. The purchase and receipt lists are
 * handed out live, so callers that change them must call Save themselves.
 */
namespace LANTAVAN.Server
{
    using System.Collections.Generic;
    using Utilities;
    using LocalWallet = Core.LocalData.Wallet;

    /// <summary>The player's wallet on this device (file "Wallet"): currencies, owned products and receipts.</summary>
    public static class WalletAssistant
    {
        private static LocalWallet _wallet;

        private static LocalWallet Wallet
        {
            get
            {
                return _wallet ?? (_wallet = FileIO.RetrieveFile("Wallet", new LocalWallet()));
            }
        }

        public static int StdCurrency
        {
            get { return Wallet.StdCurrency; }
            set { Wallet.StdCurrency = value; Save(); }
        }

        public static int PremCurrency
        {
            get { return Wallet.PremCurrency; }
            set { Wallet.PremCurrency = value; Save(); }
        }

        public static List<string> DurablePurchases { get { return Wallet.DurablePurchases; } }

        public static List<string> FiatReceipts { get { return Wallet.FiatReceipts; } }

        public static void Save()
        {
            FileIO.WriteToDisk(Wallet, "Wallet");
        }
    }
}
