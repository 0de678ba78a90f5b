/*
 * Builds the catalogue once, on first use, from the Products text asset. Each category's entries
 * become restaurant products listed under that category, and every product and currency pack is
 * also indexed by id for GetProduct.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Purchasing
{
    /// <summary>
    /// The catalogue (Resources/Products): the restaurant products by category, and the currency packs.
    /// </summary>
    public static class ProductList
    {
        private static Dictionary<string, Product> _products;
        private static List<RestaurantCategory> _categories;

        public static List<RestaurantCategory> RestaurantCatergories
        {
            get
            {
                Load();
                return _categories;
            }
        }

        public static T GetProduct<T>(string id) where T : Product
        {
            // The as cast gives null when the product exists but is of another type.
            return GetProduct(id) as T;
        }

        public static Product GetProduct(string id)
        {
            Load();
            Product product;
            // A null id returns null before TryGetValue, which would throw on a null key; an
            // unknown id also gives null.
            return id != null && _products.TryGetValue(id, out product) ? product : null;
        }

        private static void Load()
        {
            if (_products != null)
            {
                return;
            }
            _products = new Dictionary<string, Product>();
            _categories = new List<RestaurantCategory>();
            JObject root = JObject.Parse(Resources.Load<TextAsset>("Products").text);
            foreach (JToken category in root["categories"])
            {
                List<RestaurantProduct> products = new List<RestaurantProduct>();
                // The category's kind picks the concrete class; for example, kind Background gives
                // RestaurantBackgroundProduct.
                Type kind = Type.GetType("Restaurant" + (string)category["kind"] + "Product");
                foreach (JToken entry in category["products"])
                {
                    RestaurantProduct product = (RestaurantProduct)entry.ToObject(kind);
                    product.CatergoryCode = (string)category["code"];
                    products.Add(product);
                    // The indexer assigns rather than adds, so a repeated id keeps the last entry
                    // instead of throwing, while the category list still holds both entries.
                    _products[product.Id] = product;
                }
                _categories.Add(new RestaurantCategory((string)category["name"], products));
            }
            foreach (JToken entry in root["packs"])
            {
                CurrencyProduct pack = entry.ToObject<CurrencyProduct>();
                _products[pack.Id] = pack;
            }
        }
    }
}
