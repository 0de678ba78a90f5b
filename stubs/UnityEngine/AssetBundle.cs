using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        public string[] GetAllAssetNames() { throw new global::System.NotImplementedException(); }
        public void Unload(bool unloadAllLoadedObjects) { throw new global::System.NotImplementedException(); }
    }
}
