using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Utilities
{
    public static class Obfuscator
    {
        public static byte[] Obfuscate(byte[] data) { throw new global::System.NotImplementedException(); }
        public static byte[] DeObfuscate(byte[] data) { throw new global::System.NotImplementedException(); }
    }
}
