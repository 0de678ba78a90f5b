using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class RestaurantCategoryButton : MonoBehaviour
{
    public static RestaurantCategoryButton GetTutorialTracked() { throw new global::System.NotImplementedException(); }
    public static RestaurantCategoryButton GetCurrentlySelected() { throw new global::System.NotImplementedException(); }
    public void SelectCategory(bool flag) { throw new global::System.NotImplementedException(); }
}
