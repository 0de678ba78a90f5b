using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.AssetLibrary
{
    public class AssetCache : MonoBehaviour
    {
        public void CacheLocalBundles(Action<List<KeyValuePair<string, string[]>>> callback) { throw new global::System.NotImplementedException(); }
    }
}
