using System.Collections.Generic;
using System.Linq;
using LANTAVAN.Utilities;
using Purchasing;
using RestaurantBuilding;

namespace LANTAVAN.Server
{
    /// <summary>
    /// The player's restaurant on disk: its product ids, size and worth. A new player has the
    /// default configuration.
    /// </summary>
    public static class RestaurantStateAssistant
    {
        private const string FILE_NAME = "RestaurantState";

        public class Saved
        {
            public List<string> products;
            public int size;
            public int worth;
        }

        public static RestaurantData Load()
        {
            Saved saved = FileIO.RetrieveFile(FILE_NAME, new Saved { products = Constants.INTIAL_RESTAURANT_CONFIGURATION.ToList() });
            return new RestaurantData(saved.products.Select(ProductList.GetProduct<RestaurantProduct>).ToList(),
                                      saved.size, saved.worth);
        }

        /// <summary>
        /// The restaurant's worth is what its products cost.
        /// </summary>
        public static void Save(RestaurantData data)
        {
            data.worth = data.activeProducts.Sum(p => p == null ? 0 : p.Price(Currency.Standard) + p.Price(Currency.Premium));
            Saved saved = new Saved
            {
                products = data.activeProducts.Select(p => p == null ? null : p.Id).ToList(),
                size = data.size,
                worth = data.worth
            };
            FileIO.WriteToDisk(saved, FILE_NAME);
        }
    }
}
