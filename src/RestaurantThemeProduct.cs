using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class RestaurantThemeProduct : RestaurantProduct
{
    public GameObject BuildAlcove(RestaurantChunk chunk, int index) { throw new global::System.NotImplementedException(); }
}
