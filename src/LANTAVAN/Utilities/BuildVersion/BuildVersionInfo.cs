using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Utilities.BuildVersion
{
    public class BuildVersionInfo
    {
        public string time;
        public string compact;
    }
}
