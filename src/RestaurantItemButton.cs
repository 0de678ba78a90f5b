using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class RestaurantItemButton : MonoBehaviour
{
    public static bool LockButtons { get; set; }
}
