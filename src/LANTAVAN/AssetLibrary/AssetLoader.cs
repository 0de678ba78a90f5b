using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.AssetLibrary
{
    public class AssetLoader : MonoBehaviour
    {
        public void Load<T>(string assetToLoad, string bundleName, bool useAssetBundles, Action<T> callback) where T : UnityEngine.Object { throw new global::System.NotImplementedException(); }
        public T Load<T>(string assetToLoad, string bundleName, bool useAssetBundles) where T : UnityEngine.Object { throw new global::System.NotImplementedException(); }
        public void Load(string bundleName, bool useAssetBundles, Action<UnityEngine.Object[]> callback) { throw new global::System.NotImplementedException(); }
        public UnityEngine.Object[] Load(string bundleName, bool useAssetBundles) { throw new global::System.NotImplementedException(); }
        public void LoadAssetBundle(string bundleName, Action<AssetBundle> callback) { throw new global::System.NotImplementedException(); }
        public AssetBundle LoadAssetBundle(string bundleName) { throw new global::System.NotImplementedException(); }
        public void ClearMemoryPool(bool unloadAllLoadedObjects) { throw new global::System.NotImplementedException(); }
    }
}
