/*
 * Loads assets either from Resources or from the asset bundle files cached in the persistent
 * folder, chosen by the useAssetBundles flag of each call. Opened bundles stay in a dictionary
 * keyed by bundle name, so later loads reuse them until ClearMemoryPool unloads and forgets them
 * all. The callback overloads run synchronously: each calls its direct overload and passes the
 * result straight on, so the callback fires before the method returns. Failures come back as null
 * for a single asset or bundle, and as an empty array for a whole bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LANTAVAN.Utilities;

namespace LANTAVAN.AssetLibrary
{
    /// <summary>
    /// Loads assets from the bundles cached in the persistent folder (kept open in a memory pool),
    /// or from Resources when bundles are off.
    /// </summary>
    public class AssetLoader : MonoBehaviour
    {
        /// <summary>
        /// Maps a bundle name to its opened bundle; LoadAssetBundle adds an entry only when the
        /// bundle opens.
        /// </summary>
        Dictionary<string, AssetBundle> _memoryPool = new Dictionary<string, AssetBundle>();

        public void Load<T>(string assetToLoad, string bundleName, bool useAssetBundles, Action<T> callback) where T : UnityEngine.Object
        {
            T asset = Load<T>(assetToLoad, bundleName, useAssetBundles);

            if (callback != null)
                callback(asset);
        }

        public T Load<T>(string assetToLoad, string bundleName, bool useAssetBundles) where T : UnityEngine.Object
        {
            // With bundles off, bundleName is ignored and assetToLoad is read as a Resources path.
            if (!useAssetBundles)
                return Resources.Load<T>(assetToLoad);

            AssetBundle bundle = LoadAssetBundle(bundleName);

            // A missing bundle gives null, and so does an asset name the bundle doesn't hold.
            return bundle != null ? bundle.LoadAsset<T>(assetToLoad) : null;
        }

        public void Load(string bundleName, bool useAssetBundles, Action<UnityEngine.Object[]> callback)
        {
            UnityEngine.Object[] assets = Load(bundleName, useAssetBundles);

            if (callback != null)
                callback(assets);
        }

        /// <summary>
        /// Every asset of a bundle; with bundles off, the Resources that ResourceBundleCatalogue lists for it.
        /// </summary>
        public UnityEngine.Object[] Load(string bundleName, bool useAssetBundles)
        {
            if (useAssetBundles)
            {
                AssetBundle bundle = LoadAssetBundle(bundleName);
                return bundle != null ? bundle.LoadAllAssets() : new UnityEngine.Object[0];
            }

            var assets = new List<UnityEngine.Object>();
            List<string> paths;

            // A bundle name that isn't in the catalogue gives an empty array; paths that fail to
            // load are skipped, so the result can be shorter than the list.
            if (AssetLibraryAssistant.ResourceBundleCatalogue.TryGetValue(bundleName, out paths))
            {
                foreach (string path in paths)
                {
                    UnityEngine.Object asset = Resources.Load<UnityEngine.Object>(path);
                    if (asset != null)
                        assets.Add(asset);
                }
            }

            return assets.ToArray();
        }

        public void LoadAssetBundle(string bundleName, Action<AssetBundle> callback)
        {
            AssetBundle bundle = LoadAssetBundle(bundleName);

            if (callback != null)
                callback(bundle);
        }

        /// <summary>
        /// The cached bundle file "bundleName.unity3d", opened once and kept in the memory pool; null when there is none.
        /// </summary>
        public AssetBundle LoadAssetBundle(string bundleName)
        {
            if (string.IsNullOrEmpty(bundleName))
                return null;

            AssetBundle bundle;

            // An entry that Unity reports as null counts as missing, and the file is opened again.
            if (_memoryPool.TryGetValue(bundleName, out bundle) && bundle != null)
                return bundle;

            // AssetCache writes these files as the lower-cased bundle name plus ".unity3d".
            if (!FileIO.FileExists(bundleName + ".unity3d"))
            {
                Debug.LogError("Bundle Load Error : No cached asset bundle named " + bundleName);
                return null;
            }

            bundle = AssetBundle.LoadFromFile(FileIO.GetPath(bundleName + ".unity3d"));

            // A failed open is not stored, so the next call tries the file again.
            if (bundle != null)
                _memoryPool[bundleName] = bundle;

            return bundle;
        }

        public void ClearMemoryPool(bool unloadAllLoadedObjects)
        {
            foreach (AssetBundle bundle in _memoryPool.Values)
            {
                // With unloadAllLoadedObjects true, Unload also destroys the assets already loaded
                // from the bundle.
                if (bundle != null)
                    bundle.Unload(unloadAllLoadedObjects);
            }

            // After clearing, the next load of any bundle opens it from disk again.
            _memoryPool.Clear();
        }
    }
}
