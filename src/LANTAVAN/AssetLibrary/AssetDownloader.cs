using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LANTAVAN.Server;
using LANTAVAN.Server.Core;
using LANTAVAN.Server.Core.LocalData;
using LANTAVAN.Utilities;
using LANTAVAN.Utilities.BuildVersion;

namespace LANTAVAN.AssetLibrary
{
    public class AssetDownloader : MonoBehaviour
    {
        [SerializeField]
        bool skipDownload;

        #region Server Communication
        //Variables for management
        List<LANTAVAN.Server.Core.ServerData.AssetMetaData> _serverMetaData;
        DateTime? _lastDownloadCheck = null;
        List<AssetMetaData> _assetDownloadQueue;
        Dictionary<string, DateTime> _resourceBundlesDownloaded;
        public bool isInitialized;
        #endregion

        #region Progress Monitoring
        public bool isDownloading;
        public float overallProgress;
        public float segmentProgress;
        public int completedSegments;
        public string description;
        #endregion

        #region Properties
        public bool SkipDownload
        {
            get
            {
                return false;
            }
        }

        DateTime? LastDownloadCheck
        {
            get
            {
                return _lastDownloadCheck ?? (_lastDownloadCheck = RetrieveFile<DateTime>("AssetDownloaderData", DateTime.MinValue));
            }
            set
            {
                _lastDownloadCheck = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(_lastDownloadCheck), "AssetDownloaderData");
            }
        }

        /// <summary>
        /// List of bundles that have yet to be downloaded.
        /// </summary>
        public List<AssetMetaData> AssetDownloadQueue
        {
            get
            {
                return _assetDownloadQueue ?? (_assetDownloadQueue = RetrieveFile<List<AssetMetaData>>("AssetDownloadQueue", new List<AssetMetaData>()));
            }
            set
            {
                _assetDownloadQueue = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(_assetDownloadQueue), "AssetDownloadQueue");
            }
        }

        Dictionary<string, DateTime> ResourceBundlesDownloaded
        {
            get
            {
                return _resourceBundlesDownloaded ?? (_resourceBundlesDownloaded = RetrieveFile<Dictionary<string, DateTime>>("ResourceBundlesDownloaded", new Dictionary<string, DateTime>()));
            }
            set
            {
                _resourceBundlesDownloaded = value;
                FileIO.WriteToDisk(FileIO.SerializeToString(_resourceBundlesDownloaded), "ResourceBundlesDownloaded");
            }
        }

        /// <summary>
        /// Returns the number of download segments that need to be downloaded
        /// </summary>
        public int TotalSegments
        {
            get
            {
                return AssetDownloadQueue.Count + completedSegments;
            }
        }
        #endregion

        #region Initialization Methods
        /// <summary>
        /// Synchronizes logged updates with local data.
        /// </summary>
        public void Init(Action callback, bool checkForUpdates = false)
        {
			if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry))
            	Debug.Log("AssetDownloader - Init");

            overallProgress = 0;
            completedSegments = 0;

            // Query the logbook for any file changes since last update.
            ApiAssistant.FetchServerObjects<LANTAVAN.Server.Core.ServerData.AssetMetaData>("AssetMetaData", "name", string.Empty, (fetchResult) =>
            {
                if (fetchResult.isSuccessful)
                {
                    _serverMetaData = fetchResult.payload;
                    isInitialized = true;

                    if (checkForUpdates)
                        CheckForUpdates(callback);
                    else
                    {
                        if (callback != null)
                            callback();
                    }
                }
                else
                {
                    Debug.LogWarning(string.Format("AssetDownloader - Failed to initialize - {0} : {1} ", fetchResult.statusCode, fetchResult.error));
                    if (callback != null)
                        callback();
                }
            });
        }
        #endregion

        #region Core Methods
        void CheckForUpdates(Action callback)
        {
            List<AssetMetaData> bundlesToDownload = AssetDownloadQueue;
            List<AssetMetaData> nonDownloadedBundles = new List<AssetMetaData>();

            for (int i = 0; i < _serverMetaData.Count; i++)
            {
                AssetMetaData metaData = new AssetMetaData(_serverMetaData[i]);

                if (IsAssetQueued(metaData))
                    continue;

                if (!IsMetaDataValid(metaData))
                    continue;

                if (!AssetLibraryAssistant.AssetCatalogue.ContainsValue(metaData.Name))
                {
                    if (AssetTrigger.IsBundleRequired(metaData))
                        bundlesToDownload.Add(metaData);
                    else
                        nonDownloadedBundles.Add(metaData);
                    continue;
                }

                if (AssetLibraryAssistant.ResourceBundleCatalogue.ContainsKey(metaData.Name))
                {
                    var timestamp = Convert.ToDateTime(BuildVersion.Version.time).ToUniversalTime();

                    if ((ResourceBundlesDownloaded.ContainsKey(metaData.Name) && ResourceBundlesDownloaded[metaData.Name] >= metaData.UpdatedAt)
                        || (!ResourceBundlesDownloaded.ContainsKey(metaData.Name) && timestamp > metaData.UpdatedAt))
                    {
                        nonDownloadedBundles.Add(metaData);
                    }
                    else
                    {
                        bundlesToDownload.Add(metaData);
                    }
                    continue;
                }

                if (metaData.UpdatedAt > LastDownloadCheck)
                {
                    bundlesToDownload.Add(metaData);
                }
            }

#region Dependency Check
            for (int i = 0; i < bundlesToDownload.Count; i++)
            {
                if (bundlesToDownload[i].Dependencies.Count <= 0)
                    continue;

                List<AssetMetaData> dependencyMetaData = GatherDependencies(bundlesToDownload[i].Dependencies, nonDownloadedBundles);

                for (int j = 0; j < dependencyMetaData.Count; j++)
                {
                    if (IsAssetQueued(dependencyMetaData[j]))
                        continue;

                    if (!IsMetaDataValid(dependencyMetaData[j]))
                        continue;

                    if (!AssetLibraryAssistant.AssetCatalogue.ContainsValue(dependencyMetaData[j].Name))
                        bundlesToDownload.Add(dependencyMetaData[j]);
                }
            }
#endregion

            LastDownloadCheck = DateTime.UtcNow;
            AssetLibraryAssistant.NonDownloadedBundles = nonDownloadedBundles;
            AssetDownloadQueue = bundlesToDownload;
            InitDownload(callback);
        }

        public Dictionary<string, AssetTrigger.TriggerCondition> CheckForDownloads()
        {
            Dictionary<string, AssetTrigger.TriggerCondition> downloadsForcedThroughTrigger = new Dictionary<string, AssetTrigger.TriggerCondition>();
            List<AssetMetaData> downloadsToQueue = AssetDownloadQueue;

            for (int i = AssetLibraryAssistant.NonDownloadedBundles.Count - 1; i >= 0; i--)
            {
                AssetMetaData metaData = AssetLibraryAssistant.NonDownloadedBundles[i];

                if (IsAssetQueued(metaData))
                    continue;

                if (!IsMetaDataValid(metaData))
                    continue;

                string triggerProductId = string.Empty;
                AssetTrigger.TriggerCondition triggerCondition = AssetTrigger.TriggerCondition.Required;

                if (AssetTrigger.IsBundleRequired(AssetLibraryAssistant.NonDownloadedBundles[i], false, ref triggerProductId, ref triggerCondition))
                {
                    downloadsToQueue.Add(AssetLibraryAssistant.NonDownloadedBundles[i]);
                    AssetLibraryAssistant.NonDownloadedBundles.RemoveAt(i);
                    if (!string.IsNullOrEmpty(triggerProductId) && !downloadsForcedThroughTrigger.ContainsKey(triggerProductId))
                        downloadsForcedThroughTrigger.Add(triggerProductId, triggerCondition);
                }     
            }

#region Dependency Check
            for (int i = 0; i < downloadsToQueue.Count; i++)
            {
                if (downloadsToQueue[i].Dependencies.Count <= 0)
                    continue;

                List<AssetMetaData> dependencies = GatherDependencies(downloadsToQueue[i].Dependencies, AssetLibraryAssistant.NonDownloadedBundles);

                if (dependencies.Count > 0)
                {
                    for (int j = 0; j < dependencies.Count; j++)
                    {
                        if (IsAssetQueued(dependencies[j]))
                            continue;

                        if (!IsMetaDataValid(dependencies[j]))
                            continue;

                        if (!AssetLibraryAssistant.AssetCatalogue.ContainsValue(dependencies[j].Name))
                            downloadsToQueue.Add(dependencies[j]);
                    }
                }
            }
#endregion

            AssetDownloadQueue = downloadsToQueue;

            return downloadsForcedThroughTrigger;
        }
        #endregion

        #region Download Methods
        public void InitDownload(Action callback)
        {
            if (!isInitialized)
                Init(callback, true);
            else if (AssetDownloadQueue.Count > 0)
                StartCoroutine(Download(callback));
            else
            {
                if (callback != null)
                    callback();
            }
        }

        IEnumerator Download(Action callback)
        {
            isDownloading = true;
            overallProgress = 0;
            completedSegments = 0;
            List<KeyValuePair<string, string[]>> bundleContents = new List<KeyValuePair<string, string[]>>();
            // Failed bundles stay queued, so a later check or download fetches them again.
            List<AssetMetaData> failedDownloads = new List<AssetMetaData>();

            while (AssetDownloadQueue.Count > 0)
            {
                if (!IsRelativeBundleName(AssetDownloadQueue[0].Name))
                {
                    Debug.LogError(string.Concat("Bundle Download Exception : Invalid asset bundle name: ", AssetDownloadQueue[0].Name));
                    AssetDownloadQueue.RemoveAt(0);
                    continue;
                }

                if (!string.IsNullOrEmpty(AssetDownloadQueue[0].Description))
                    description = AssetDownloadQueue[0].Description; 

                WWW www = new WWW(GetBundlePlatformUrl(AssetDownloadQueue[0]));

                while (!www.isDone)
                {
                    overallProgress = (www.progress / TotalSegments) + 1f / (TotalSegments / (float)(completedSegments));
                    segmentProgress = www.progress;
                    yield return null;
                }

                segmentProgress = 1f;

                if (www.error != null || www.assetBundle == null)
                {
                    Debug.LogError(string.Concat("Bundle Download Exception : Error loading asset bundle: ", AssetDownloadQueue[0].Name, " - Error: ", www.error));
                    failedDownloads.Add(AssetDownloadQueue[0]);
                    AssetDownloadQueue.RemoveAt(0);
                }
                else
                {
                    Debug.Log(string.Concat("AssetDownloader - Downloaded Asset bundle = ", AssetDownloadQueue[0].Name));

                    // Record bundle contents
                    bundleContents.Add(new KeyValuePair<string, string[]>(AssetDownloadQueue[0].Name, www.assetBundle.GetAllAssetNames()));

                    // Clean up
                    www.assetBundle.Unload(true);

                    // Save to disk
                    FileIO.WriteToDisk(www.bytes, AssetDownloadQueue[0].Name + ".unity3d");

                    if (AssetLibraryAssistant.ResourceBundleCatalogue.ContainsKey(AssetDownloadQueue[0].Name))
                    {
                        var resourceDownloads = ResourceBundlesDownloaded;

                        if (!resourceDownloads.ContainsKey(AssetDownloadQueue[0].Name))
                            resourceDownloads.Add(AssetDownloadQueue[0].Name, DateTime.UtcNow);
                        else
                            resourceDownloads[AssetDownloadQueue[0].Name] = DateTime.UtcNow;

                        ResourceBundlesDownloaded = resourceDownloads;
                    }

                    List<AssetMetaData> assetDownloadList = AssetDownloadQueue;
                    assetDownloadList.RemoveAt(0);
                    AssetDownloadQueue = assetDownloadList;
                    ++completedSegments;

                    if (AssetDownloadQueue.Count == 0)
                        overallProgress = 1;

                    yield return null;
                }
            }

            AssetDownloadQueue = failedDownloads;

            for (int i = 0; i < bundleContents.Count; i++)
                AssetLibraryAssistant.RecordAssetBundle(bundleContents[i]);

            isDownloading = false;

            if (callback != null)
                callback();
        }
        #endregion

        #region Validity Checks
        bool IsMetaDataValid(AssetMetaData metaData)
        {
            return IsUrlValid(metaData) && IsPlatformCompatible(metaData);
        }

        bool IsUrlValid(AssetMetaData metaData)
        {
            return !string.IsNullOrEmpty(GetBundlePlatformUrl(metaData));
        }

        bool IsPlatformCompatible(AssetMetaData metaData)
        {
            #if DEBUG
            string platform = Platform.GetCurrentPlatform(true);
            #else
            string platform = Platform.GetCurrentPlatform(false);
            #endif

            return metaData.Platforms.Contains(platform);
        }

        bool IsAssetQueued(AssetMetaData metaData)
        {
            bool isQueued = false;

            for (int i = 0; i < AssetDownloadQueue.Count; i++)
            {
                if (AssetDownloadQueue[i].Name == metaData.Name)
                {
                    isQueued = true;
                    break;
                }
            }

            return isQueued;
        }
        #endregion

        #region Utility Functions
        List<AssetMetaData> GatherDependencies(List<string> dependencies, List<AssetMetaData> metaData)
        {
            List<AssetMetaData> outputMetaData = new List<AssetMetaData>();

            for (int d = 0; d < dependencies.Count; d++)
            {
                for (int s = 0; s < metaData.Count; s++)
                {
                    if (dependencies[d] == metaData[s].Name)
                        outputMetaData.Add(metaData[s]);
                }
            }

            return outputMetaData;
        }

        static bool IsRelativeBundleName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0 || System.IO.Path.IsPathRooted(name))
                return false;

            foreach (string segment in name.Split('/', '\\'))
            {
                if (segment == "..")
                    return false;
            }

            return true;
        }

        string GetBundlePlatformUrl(AssetMetaData serverAsset)
        {
            if (!IsRelativeBundleName(serverAsset.Name))
                return string.Empty;

            #if DEBUG
            string platform = Platform.GetCurrentPlatform(true);
            #else
            string platform = Platform.GetCurrentPlatform(false);
            #endif

            return string.Format("{0}/{1}/{2}.unity3d", ConfigAssistant.FileServerPrefix, platform, serverAsset.Name);
        }
        #endregion

        T RetrieveFile<T>(string fileName, T fallBackFile)
        {
            return FileIO.FileExists(fileName) ? FileIO.Deserialize<T>(FileIO.ReadFromDisk<string>(fileName)) : fallBackFile;
        }
    }
}
