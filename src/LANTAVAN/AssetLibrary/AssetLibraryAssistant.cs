using System;
using System.Collections.Generic;
using UnityEngine;
using LANTAVAN.Utilities;
using LANTAVAN.Utilities.BuildVersion;
using LANTAVAN.Server.Core.LocalData;

namespace LANTAVAN.AssetLibrary
{
    /// <summary>
    /// This class acts as a key holder and access gateway for all asset downloading, caching, and loading.
    /// </summary>
    public static class AssetLibraryAssistant
    {
        #region Components
        static AssetLoader _assetLoader = null;
        static AssetLoader AssetLoader
        {
            get
            {
                return _assetLoader ?? (_assetLoader = MonoBehaviour.FindObjectOfType<AssetLoader>());
            }
        }

        static AssetDownloader _assetDownloader;
        static AssetDownloader AssetDownloader
        {
            get
            {
                return _assetDownloader ?? (_assetDownloader = MonoBehaviour.FindObjectOfType<AssetDownloader>());
            }
        }

        static AssetCache _assetCache;
        static AssetCache AssetCache
        {
            get
            {
                return _assetCache ?? (_assetCache = MonoBehaviour.FindObjectOfType<AssetCache>());
            }
        }
        #endregion

        /// <summary>
        /// This is how many bundles are left that still need to be downloaded.
        /// </summary>
        public static int AssetDownloadQueueCount
        {
            get
            {
                return AssetDownloader.AssetDownloadQueue.Count;
            }
        }

        /// <summary>
        /// True if any bundles are currently downloading.
        /// </summary>
        public static bool IsDownloading
        {
            get
            {
                return AssetDownloader.isDownloading;
            }
        }

        /// <summary>
        /// This is progress for the entire download.
        /// </summary>
        public static float DownloadProgressOverall
        {
            get
            {
                return AssetDownloader.overallProgress;
            }
        }

        /// <summary>
        /// This is how far the current bundle is from being downloaded.
        /// </summary>
        public static float DownloadProgressSegment
        {
            get
            {
                return AssetDownloader.segmentProgress;
            }
        }
        
        /// <summary>
        /// This is how many bundles have been completed.
        /// </summary>
        public static int DownloadSegmentsCompleted
        {
            get
            {
                return AssetDownloader.completedSegments;
            }
        }

        /// <summary>
        /// This is how many bundles there are in total.
        /// </summary>
        public static int DownloadSegmentsTotal
        {
            get
            {
                return AssetDownloader.TotalSegments;
            }
        }

        /// <summary>
        /// This is the description of the bundle currently being downloaded.
        /// </summary>
        public static string DownloadDescription
        {
            get
            {
                return AssetDownloader.description;
            }
        }

        /// <summary>
        /// A small dictionary that allows us to identify where an asset is located.
        /// Key is the asset, value is the bundle it resides in.
        /// Cached to additional data structure which is written to disk.
        /// </summary>
        private static Dictionary<string, string> _assetCatalogue;
        public static Dictionary<string, string> AssetCatalogue
        {
            get
            {
                return _assetCatalogue ?? (_assetCatalogue = RetrieveFile<Dictionary<string, string>>("AssetCatalogue", new Dictionary<string, string>()));
            }
            set
            {
                _assetCatalogue = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(_assetCatalogue), "AssetCatalogue");
            }
        }

        /// <summary>
        /// A list of all the bundles currently cached.
        /// Cached to disk.
        /// </summary>
        private static HashSet<string> _bundleCatalogue;
        public static HashSet<string> BundleCatalogue
        {
            get
            {
                return _bundleCatalogue ?? (_bundleCatalogue = RetrieveFile<HashSet<string>>("BundleCatalogue", new HashSet<string>()));
            }
            set
            {
                _bundleCatalogue = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(_bundleCatalogue), "BundleCatalogue");
            }
        }

        /// <summary>
        /// A list of all the bundles not yet downloaded to disk.
        /// This exists so that we can quickly skip over checking for downloads again if the user decides not to download a product
        /// in an upcoming moment. Also allows for the ability to redownload those non-downloaded bundles if a dependency gets added.
        /// Written to disk when set.
        /// </summary>
        private static List<AssetMetaData> _nonDownloadedBundles;
        public static List<AssetMetaData> NonDownloadedBundles
        {
            get
            {
                return _nonDownloadedBundles ?? (_nonDownloadedBundles = RetrieveFile<List<AssetMetaData>>("NonDownloadedBundles", new List<AssetMetaData>()));
            }
            set
            {
                _nonDownloadedBundles = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(value), "NonDownloadedBundles");
            }
        }

        /// <summary>
        /// List of resources found in resource bundles
        /// </summary>
        private static Dictionary<string, List<string>> _resourceBundleCatalogue;
        public static Dictionary<string, List<string>> ResourceBundleCatalogue
        {
            get
            {
                var resourceBundleAsset = Resources.Load<TextAsset>("ResourceBundleCatalogue");

                return _resourceBundleCatalogue ?? (_resourceBundleCatalogue = (resourceBundleAsset ? FileIO.Deserialize<Dictionary<string, List<string>>>(resourceBundleAsset.bytes) : new Dictionary<string, List<string>>()));
            }
        }

        private static DateTime? _localBundlesCached = null;
        public static DateTime? LocalBundlesCached
        {
            get
            {
                return _localBundlesCached ?? (_localBundlesCached = RetrieveFile<DateTime>("LocalBundlesCached", DateTime.MinValue));
            }
            set
            {
                _localBundlesCached = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(_localBundlesCached), "LocalBundlesCached");
            }
        }

        private static T RetrieveFile<T>(string fileName, T fallBackFile)
        {
            return FileIO.FileExists(fileName) ? FileIO.Deserialize<T>(FileIO.ReadFromDisk<string>(fileName)) : fallBackFile;
        }

        #region Properties
        private static bool _useAssetBundles;
        public static bool UseAssetBundles
        {
            get
            {
                #if UNITY_EDITOR
                return _useAssetBundles;
                #else
                return true;
                #endif
            }
            set
            {
                _useAssetBundles = value;
            }
        }
        #endregion

        #region Initialization
        public static void Initialize(Action callback)
        {
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry))
				Debug.Log("AssetAssistant - Initialize");
            
            if (UseAssetBundles)
            {
                DateTime buildTime = Convert.ToDateTime(BuildVersion.Version.time);

                if ((LocalBundlesCached.HasValue && buildTime.ToUniversalTime() > LocalBundlesCached.Value) || buildTime == DateTime.MinValue)
                {
                    AssetCache.CacheLocalBundles((assetsToRecord) =>
                    {
                        RecordAssetBundles(assetsToRecord);
                        LocalBundlesCached = buildTime.ToUniversalTime();

                        if (Reachability.IsReachable() && !AssetDownloader.SkipDownload)
                            AssetDownloader.Init(callback, true);
                        else
                        {
                            if (callback != null)
                                callback();
                        }
                    });
                }
                else
                { 
                    if (Reachability.IsReachable() && !AssetDownloader.SkipDownload)
                        AssetDownloader.Init(callback, true);
                    else
                    {
                        if (callback != null)
                            callback();
                    }
                }
            }
            else
            {
                if (callback != null)
                    callback();
            }
        }
        #endregion

        #region Load Methods
        /// <summary>
        /// Loads Assets and passes the results to the callback.
        /// </summary>
        /// <param name="assetToLoad"></param>
        /// <param name="callback"></param>
        /// <typeparam name="T"></typeparam>
        public static void Load<T>(string assetToLoad, Action<T> callback) where T : UnityEngine.Object
        {
            string bundleName = GetBundleName(assetToLoad.ToLower());

            AssetLoader.Load<T>(assetToLoad, bundleName, UseAssetBundles, callback);
        }

        /// <summary>
        /// Loads an Asset and returns it.
        /// Warning: This can take a long time to complete and may be very unreliable.
        /// </summary>
        /// <param name="assetToLoad"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Load<T>(string assetToLoad) where T : UnityEngine.Object
        {
            string bundleName = GetBundleName(assetToLoad.ToLower());

            return AssetLoader.Load<T>(assetToLoad, bundleName, UseAssetBundles);
        }

        /// <summary>
        /// Loads all Assets found in an AssetBundle and passes the results to the callback.
        /// </summary>
        /// <param name="bundleName"></param>
        /// <param name="callback"></param>
        public static void Load(string bundleName, Action<UnityEngine.Object[]> callback)
        {
            AssetLoader.Load(bundleName.ToLower(), UseAssetBundles, callback);
        }

        /// <summary>
        /// Loads all Assets found in an AssetBundle and returns it.
        /// Warning: This can take a long time to complete and may be very unreliable.
        /// </summary>
        /// <param name="bundleName"></param>
        /// <returns></returns>
        public static UnityEngine.Object[] Load(string bundleName)
        {
            return AssetLoader.Load(bundleName.ToLower(), UseAssetBundles);
        }

        static void LoadAssetBundle(string bundleName, Action<AssetBundle> callback)
        {
            AssetLoader.LoadAssetBundle(bundleName.ToLower(), callback);
        }

        static AssetBundle LoadAssetBundle(string bundleName)
        {
            return AssetLoader.LoadAssetBundle(bundleName.ToLower());
        }

        public static void ClearBundleMemoryPool()
        {
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry))
            	Debug.Log("AssetLibraryAssistant - ClearBundleCache");

            AssetLoader.ClearMemoryPool(false);
        }
        #endregion

        #region Query Functions
        /// <summary>
        /// Returns a list of all the contents within an AssetBundle.
        /// Warning: Bundle must be loaded first (happens automatically at first load of any asset from said bundle).
        /// May take a long time depending on the size of the AssetBundle so use with caution.
        /// </summary>
        /// <param name="bundleName"></param>
        /// <returns></returns>
        public static List<string> GetBundleContentNames(string bundleName)
        {
            if (UseAssetBundles && BundleExists(bundleName))
                return new List<string>(LoadAssetBundle(bundleName).GetAllAssetNames());
            
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Warning))
            	Debug.Log("AssetLibraryAssistant - GetBundleContentNames: " + "A bundle with that name does not exist.");

            return new List<string>();
        }

        /// <summary>
        /// Returns the number of Assets in an AssetBundle.
        /// Warning: Will need to load the asset bundle if not already loaded.
        /// </summary>
        /// <param name="bundleName"></param>
        /// <returns></returns>
        public static int GetBundleContentCount(string bundleName)
        {
            if (UseAssetBundles && BundleExists(bundleName))
                return LoadAssetBundle(bundleName).GetAllAssetNames().Length;
            
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Warning))
            	Debug.Log("AssetLibrary - GetBundleContentCount: " + "A bundle with that name does not exist.");
            
            return 0;
        }
        #endregion

        #region Validity Check
        public static bool AssetExists(string assetName)
        {
            return AssetCatalogue.ContainsKey(assetName.ToLower());
        }

        public static bool BundleExists(string bundleName)
        {
            return BundleCatalogue.Contains(bundleName.ToLower());
        }

        public static string GetBundleName(string assetName)
        {
            string bundleName = string.Empty;
            
            if (UseAssetBundles && !AssetCatalogue.TryGetValue(assetName, out bundleName))
            {
				if (Log.Validate(Log.Type.Server, Log.Verbosity.Error))
                	Debug.LogError("Bundle Load Error : Error loading asset bundle, no bundle found containing: " + assetName);
            }
            
            return bundleName;
        }
        #endregion

        #region Asset Downloading
        public static bool IsDownloadRequired()
        {
            Dictionary<string, AssetTrigger.TriggerCondition> dummy;

            return IsDownloadRequired(out dummy);
        }

        public static bool IsDownloadRequired(out Dictionary<string, AssetTrigger.TriggerCondition> productIds)
        {
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry))
            	Debug.Log("AssetLibraryAssistant - IsDownloadRequired()");

            if (!Reachability.IsReachable())
            {
                productIds = new Dictionary<string, AssetTrigger.TriggerCondition>();
                return false;
            }

            if (!AssetDownloader.isInitialized)
            {
                productIds = new Dictionary<string, AssetTrigger.TriggerCondition>();
                return true;
            }

            productIds = AssetDownloader.CheckForDownloads();

            return AssetDownloadQueueCount > 0;
        }

        public static void Download(Action callback)
        {
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry))
            	Debug.Log("AssetLibraryAssistant - Download()");

            if (AssetDownloadQueueCount > 0)
            {
                AssetLoader.ClearMemoryPool(false);
            }

            AssetDownloader.InitDownload(callback);
        }

        public static void RecordAssetBundles(List<KeyValuePair<string, string[]>> assetBundles)
        {
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry))
            	Debug.Log("AssetLibraryAssistant - RecordAssetBundles()");

            var assetCatalogue = AssetCatalogue;
            var bundleCatalogue = BundleCatalogue;

            for (int i = 0; i < assetBundles.Count; i++)
            {
                for (int j = 0; j < assetBundles[i].Value.Length; j++)
                {
                    string assetName = assetBundles[i].Value[j];

                    if (assetName.Contains("/") || assetName.Contains("."))
                        assetName = assetBundles[i].Value[j].Substring(assetBundles[i].Value[j].LastIndexOf("/") + 1, assetBundles[i].Value[j].LastIndexOf(".") - 1 - assetBundles[i].Value[j].LastIndexOf("/"));

                    if (!assetCatalogue.ContainsKey(assetName))
                        assetCatalogue.Add(assetName, assetBundles[i].Key);
                }

                if (!bundleCatalogue.Contains(assetBundles[i].Key))
                    bundleCatalogue.Add(assetBundles[i].Key);
            }

            AssetCatalogue = assetCatalogue;
            BundleCatalogue = bundleCatalogue;
        }

        public static void RecordAssetBundle(KeyValuePair<string, string[]> assetBundle)
        {
            var assetCatalogue = AssetCatalogue;

            for (int i = 0; i < assetBundle.Value.Length; i++)
            {
                string assetName = assetBundle.Value[i];

                if (assetName.Contains("/") || assetName.Contains("."))
                    assetName = assetBundle.Value[i].Substring(assetBundle.Value[i].LastIndexOf("/") + 1, assetBundle.Value[i].LastIndexOf(".") - 1 - assetBundle.Value[i].LastIndexOf("/"));
                
                if (!assetCatalogue.ContainsKey(assetName))
                    assetCatalogue.Add(assetName, assetBundle.Key);
            }

            AssetCatalogue = assetCatalogue;

            var bundleCatalogue = BundleCatalogue;

            if (!bundleCatalogue.Contains(assetBundle.Key))
                bundleCatalogue.Add(assetBundle.Key);

            BundleCatalogue = bundleCatalogue;
        }
        #endregion
    }
}
