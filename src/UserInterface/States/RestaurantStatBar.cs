using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.States
{
    public class RestaurantStatBar : MonoBehaviour
    {
        public void PulseCapacity(bool pulse) { throw new global::System.NotImplementedException(); }
    }
}
