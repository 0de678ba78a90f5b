using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public static class RestaurantStateAssistant
    {
        public static RestaurantBuilding.RestaurantData Load() { throw new global::System.NotImplementedException(); }
        public static void Save(RestaurantBuilding.RestaurantData data) { throw new global::System.NotImplementedException(); }
    }
}
