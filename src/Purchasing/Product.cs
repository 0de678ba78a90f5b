using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Purchasing
{
    public class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsPurchased() { throw new global::System.NotImplementedException(); }
        public int Price(Currency currency) { throw new global::System.NotImplementedException(); }
        public ProductState GetState() { throw new global::System.NotImplementedException(); }
    }
}
