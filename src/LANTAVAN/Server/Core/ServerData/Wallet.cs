/*
 * Parse "Wallet" class mirroring the local wallet: two currency counts, plus lists of durable
 * purchases and of receipts. The constructor and Populate perform the same copy.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using System.Collections.Generic;
    using Parse;

    [ParseClassName("Wallet")]
    public class Wallet : ServerObject
    {
        public Wallet()
        {
        }

        public Wallet(LocalData.Wallet localWallet)
        {
            PremCurrency = localWallet.PremCurrency;
            StdCurrency = localWallet.StdCurrency;
            // DurablePurchases is copied into a new list, so later changes to the local list do
            // not reach this object through that reference, while the receipt lists go to the
            // setter as given. A null local DurablePurchases throws ArgumentNullException here.
            DurablePurchases = new List<string>(localWallet.DurablePurchases);
            FiatReceipts = localWallet.FiatReceipts;
            VirtualReceipts = localWallet.VirtualReceipts;
        }

        [ParseFieldName("premCurrency")]
        public int PremCurrency
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("stdCurrency")]
        public int StdCurrency
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("durablePurchases")]
        public IList<string> DurablePurchases
        {
            get { return GetProperty<IList<string>>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("fiatReceipts")]
        public IList<string> FiatReceipts
        {
            get { return GetProperty<IList<string>>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("virtualReceipts")]
        public IList<string> VirtualReceipts
        {
            get { return GetProperty<IList<string>>(); }
            set { SetProperty(value); }
        }

        public void Populate(LocalData.Wallet localWallet)
        {
            PremCurrency = localWallet.PremCurrency;
            StdCurrency = localWallet.StdCurrency;
            DurablePurchases = new List<string>(localWallet.DurablePurchases);
            FiatReceipts = localWallet.FiatReceipts;
            VirtualReceipts = localWallet.VirtualReceipts;
        }
    }
}
