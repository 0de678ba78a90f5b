using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN
{
    public static class BuildVersion
    {
        public static LANTAVAN.Utilities.BuildVersion.BuildVersionInfo Version { get; set; }
    }
}
