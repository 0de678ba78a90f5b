using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Purchasing
{
    public static class Store
    {
        public static void Purchase(Product product) { throw new global::System.NotImplementedException(); }
    }
}
