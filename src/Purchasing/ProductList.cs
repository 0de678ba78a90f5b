using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Purchasing
{
    public static class ProductList
    {
        public static List<RestaurantCategory> RestaurantCatergories { get; set; }
        public static T GetProduct<T>(string id) where T : Product { throw new global::System.NotImplementedException(); }
        public static Product GetProduct(string id) { throw new global::System.NotImplementedException(); }
    }
}
