using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class WWW
    {
        public WWW(string url) { throw new global::System.NotImplementedException(); }
        public bool isDone { get; set; }
        public float progress { get; set; }
        public string error { get; set; }
        public byte[] bytes { get; set; }
        public AssetBundle assetBundle { get; set; }
    }
}
