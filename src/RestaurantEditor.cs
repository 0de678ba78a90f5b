using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class RestaurantEditor : MonoBehaviour
{
    public void InitialiseEditor(RestaurantBuilder builder) { throw new global::System.NotImplementedException(); }
    public void EditItem(RestaurantProduct product, RestaurantItemButton button) { throw new global::System.NotImplementedException(); }
}
