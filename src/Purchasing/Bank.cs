/*
 * Reads and changes the two wallet balances, using coins for Standard and diamonds for any other
 * currency.
 */
using LANTAVAN.Server;

namespace Purchasing
{
    /// <summary>
    /// The player's coins and diamonds, kept in the wallet.
    /// </summary>
    public static class Bank
    {
        public static int Amount(Currency currency)
        {
            return currency == Currency.Standard ? WalletAssistant.StdCurrency : WalletAssistant.PremCurrency;
        }

        /// <summary>
        /// A negative amount debits the balance. No floor is checked here, so Store checks the
        /// balance before charging.
        /// </summary>
        public static void CreditCurrency(Currency currency, int amount)
        {
            if (currency == Currency.Standard)
            {
                WalletAssistant.StdCurrency += amount;
            }
            else
            {
                WalletAssistant.PremCurrency += amount;
            }
        }
    }
}
