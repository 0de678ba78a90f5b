using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server.Core.ServerData
{
    public class Announcement : ServerObject
    {
        public string FullScreenUrl { get; set; }
        public string PopImageUrl { get; set; }
    }
}
