using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LANTAVAN.Utilities;

namespace LANTAVAN.AssetLibrary
{
    /// <summary>
    /// Copies the asset bundles shipped with the game (StreamingAssets) to the persistent folder.
    /// </summary>
    public class AssetCache : MonoBehaviour
    {
        /// <summary>
        /// Caches every local bundle but those excluded on this platform, and hands back each
        /// bundle's name with its asset names (less the excluded assets).
        /// </summary>
        public void CacheLocalBundles(Action<List<KeyValuePair<string, string[]>>> callback)
        {
            var bundles = new List<KeyValuePair<string, string[]>>();
            string[] excluded;
#if DEBUG
            string platform = Platform.GetCurrentPlatform(true);
#else
            string platform = Platform.GetCurrentPlatform(false);
#endif
            var exclude = new HashSet<string>(platform != null && AssetExclude.ExcludeList.TryGetValue(platform, out excluded) ? excluded : new string[0], StringComparer.OrdinalIgnoreCase);

            if (Directory.Exists(Application.streamingAssetsPath))
            {
                foreach (string file in Directory.GetFiles(Application.streamingAssetsPath, "*.unity3d"))
                {
                    string bundleName = Path.GetFileNameWithoutExtension(file).ToLower();

                    if (exclude.Contains(bundleName))
                        continue;

                    AssetBundle bundle = AssetBundle.LoadFromFile(file);

                    if (bundle == null)
                        continue;

                    var assets = new List<string>();

                    foreach (string asset in bundle.GetAllAssetNames())
                    {
                        if (!exclude.Contains(asset) && !exclude.Contains(Path.GetFileNameWithoutExtension(asset)))
                            assets.Add(asset);
                    }

                    bundle.Unload(true);
                    FileIO.WriteToDisk(File.ReadAllBytes(file), bundleName + ".unity3d");
                    bundles.Add(new KeyValuePair<string, string[]>(bundleName, assets.ToArray()));
                }
            }

            if (callback != null)
                callback(bundles);
        }
    }
}
