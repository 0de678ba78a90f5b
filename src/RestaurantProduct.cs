using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Purchasing;

public class RestaurantProduct : Product
{
    public int Tier { get; set; }
    public string CatergoryCode { get; set; }
    public bool IsEmpty() { throw new global::System.NotImplementedException(); }
    public virtual GameObject Spawn(RestaurantChunk chunk, int index, RestaurantBuilding.RestaurantData data, RestaurantThemeProduct theme = null) { throw new global::System.NotImplementedException(); }
}
