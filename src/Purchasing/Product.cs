using System.Collections.Generic;
using LANTAVAN.Server;

namespace Purchasing
{
    /// <summary>
    /// A catalogue entry: prices in the game's currencies (none for a free product), or a fiat price
    /// for one bought with real money, and the completed levels it needs.
    /// </summary>
    public class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Dictionary<Currency, int> Prices { get; set; } = new Dictionary<Currency, int>();
        public string Fiat { get; set; }
        public int Level { get; set; }

        /// <summary>
        /// Owned when bought, and free products from the start.
        /// </summary>
        public bool IsPurchased()
        {
            return (Prices.Count == 0 && Fiat == null) || WalletAssistant.DurablePurchases.Contains(Id);
        }

        /// <summary>
        /// What the product is paid in: diamonds when it has a diamond price, else coins.
        /// </summary>
        public Currency PaidIn()
        {
            return Price(Currency.Premium) > 0 ? Currency.Premium : Currency.Standard;
        }

        public int Price(Currency currency)
        {
            int price;
            return Prices.TryGetValue(currency, out price) ? price : 0;
        }

        public ProductState GetState()
        {
            return Level <= 0 || Mediators.ProgressionMediator.GetCompletedLevels() >= Level
                ? ProductState.Available : ProductState.Locked;
        }
    }
}
