using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Server
{
    public class ServerResult
    {
        public bool isSuccessful;
        public int statusCode;
        public string error;
    }
}
