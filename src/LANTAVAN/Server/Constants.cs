using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public static class Constants
    {
        public static readonly ServerResult TIME_OUT_RESULT;
        public static readonly string[] INTIAL_RESTAURANT_CONFIGURATION;
    }
}
