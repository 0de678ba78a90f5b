/*
 * Typed read-only view over a remote key/value config, with a hard-coded fallback whenever
 * TryGetValue fails for a key. It also decides when to refresh the config and whether the app
 * needs updating. Every property reads the lazily created Config on each access, so values change
 * as soon as RetrieveConfig has pulled new data. RetrieveConfig stores the UTC time of each
 * successful fetch on disk, and ConfigFetchRequired compares that time with ConfigRefreshInterval.
 * VersionUpdateCheck compares the build's own version with the latest and required versions from
 * the config.
 */
namespace LANTAVAN.Server
{
    using System;
    using System.Collections.Generic;
    using Core;
    using Utilities;

    // Thin assistant wrapper for Parse.com Config object
    public static class ConfigAssistant
    {
        /// <summary>
        /// Created on first access and shared by all properties below; only the private setter can
        /// replace it.
        /// </summary>
        private static Config _config;
        private static Config Config { get { return _config ?? (_config = new Config()); } set { _config = value; } }

        #region Number Assets
        public static int ConfigRefreshInterval
        {
            get
            {
                int value;
                // ConfigFetchRequired reads this as seconds, so without a config value a refresh
                // is due after 60 seconds.
                return Config.TryGetValue("configRefreshInterval", out value) ? value : 60;
            }
        }
        public static int MessagePollRate
        {
            get
            {
                int value;
                return Config.TryGetValue("messagePollInterval", out value) ? value : 240;
            }
        }
        public static int UserSaveInterval
        {
            get
            {
                int value;
                return Config.TryGetValue("userSaveInterval", out value) ? value : 180;
            }
        }
        public static string ProductInfoVersion(string productClass)
        {
            string result;
            // The key is built per product: for example, productClass "X" reads "versionX" and
            // falls back to "1.00".
            return Config.TryGetValue("version" + productClass, out result) ? result : "1.00";
        }
        public static string StoreUrl
        {
            get
            {
                string configProperty;
                return Config.TryGetValue("storeUrlGoogle", out configProperty) ? configProperty : "https://play.google.com/store/apps";
            }
        }
        public static string LatestVersion
        {
            get
            {
                string version;
                // Success is judged by the string itself, not by TryGetValue's return value. A
                // missing or empty entry makes LatestVersion equal the build version, so
                // VersionUpdateCheck then reports the build as up to date.
                Config.TryGetValue("binaryVersionAndroid", out version);
                if (!string.IsNullOrEmpty(version)) return version;
                return BuildVersion.Version.compact;
            }
        }
        public static string RequiredVersion
        {
            get
            {
                string version;
                // Same fallback as LatestVersion: without the key, the required version equals the
                // build version, so no update is forced.
                Config.TryGetValue("requiredVersionAndroid", out version);
                if (!string.IsNullOrEmpty(version)) return version;
                return BuildVersion.Version.compact;
            }
        }
        public static string FileServerPrefix
        {
            get
            {
                string fileServerPrefix;
                return Config.TryGetValue("fileServerPrefix", out fileServerPrefix) ? fileServerPrefix : "https://assets.example/";
            }
        }
        public static string FacebookInviteUrl
        {
            get
            {
                string configProperty;
                return Config.TryGetValue("facebookInviteUrl", out configProperty) ? configProperty : "https://fb.me/APP_LINK_ID";
            }
        }
        public static bool UseFacebookInvite
        {
            get
            {
                bool result;
                // Returns false both when the key is missing and when it holds false.
                return Config.TryGetValue("useFacebookInvite", out result) && result;
            }
        }
        public static int LifeRefreshInterval
        {
            get
            {
                int value;
                return Config.TryGetValue("lifeRefreshInterval", out value) ? value : 30;
            }
        }
        public static List<string> AmazonInvertedDevices
        {
            get
            {
                IList<string> value;
                // A new list is built on every read, so changing the returned list does not alter
                // the list held in the config.
                return Config.TryGetValue("amazonInvertedDevices", out value) ? new List<string>(value) : new List<string>();
            }
        }
        public static List<string> CrossPromotionList
        {
            get
            {
                IList<string> value;
                return Config.TryGetValue("crossPromotionList", out value) ? new List<string>(value) : new List<string>();
            }
        }
        public static int Theme
        {
            get
            {
                int value;
                return Config.TryGetValue("theme", out value) ? value : 0;
            }
        }
        public static int EventLevelThreshold
        {
            get
            {
                int value;
                return Config.TryGetValue("eventLevelThreshold", out value) ? value : 11;
            }
        }
        public static int SocialNetworkRefreshInterval
        {
            get
            {
                int value;
                return Config.TryGetValue("socialNetworkRefreshInterval", out value) ? value : 300;
            }
        }
        public static int SocialServerRefreshInterval
        {
            get
            {
                int value;
                return Config.TryGetValue("socialServerRefreshInterval", out value) ? value : 240;
            }
        }
        public static int ChapterInformationCount
        {
            get
            {
                int value;
                return Config.TryGetValue("chapterInformationCount", out value) ? value : 6;
            }
        }

        public static int ReachabilityDisplayInterval
        {
            get
            {
                int value;
                return Config.TryGetValue("reachabilityDisplayInterval", out value) ? value : 20;
            }
        }

        public static int ReachabilityDisplayFailedDelay
        {
            get
            {
                int value;
                return Config.TryGetValue("reachabilityDisplayFailedDelay", out value) ? value : 5;
            }
        }
        #endregion

        /// <summary>
        /// Each get reads and deserializes the file again, and DateTime.MinValue stands for never
        /// fetched. Set writes the wrapped timestamp under LastConfigFetch.
        /// </summary>
        private static DateTime LastConfigRefresh
        {
            get { return FileIO.FileExists("LastConfigFetch") ? FileIO.Deserialize<DateTimeHolder>(FileIO.ReadFromDisk<string>("LastConfigFetch")).date : DateTime.MinValue; }
            set { FileIO.WriteToDisk(FileIO.SerializeToString(new DateTimeHolder(value)), "LastConfigFetch"); }
        }

        public static bool ConfigFetchRequired()
        {
            var timeOut = TimeSpan.FromSeconds(ConfigRefreshInterval);

            // Example: with an interval of 60 and a last fetch 90 seconds ago, 90 > 60, so a fetch
            // is required. At exactly 60 seconds none is required, because the comparison is
            // strict.
            return LastConfigRefresh == DateTime.MinValue || DateTime.UtcNow - LastConfigRefresh > timeOut;
        }

        public static void RetrieveConfig(Action<ServerResult> callback = null)
        {
            if (Log.Validate(Log.Type.Server, Log.Verbosity.Entry)) UnityEngine.Debug.Log("ConfigController - RetrieveConfig()");
            Config.Retrieve(retrieveResult =>
            {
                // Only a successful retrieve moves the timestamp, so after a failure the next
                // check still measures from the older fetch.
                if(retrieveResult.isSuccessful) LastConfigRefresh = DateTime.UtcNow;
                if (callback != null) callback(retrieveResult);
            });
        }

        private static string BinaryVersion { get { return BuildVersion.Version.compact; } }

        /// <summary>
        /// Returns 0 when no update is needed or a version is missing, 1 when an optional update is
        /// available, and 2 when the build is below the required version.
        /// </summary>
        public static int VersionUpdateCheck()
        {
            if (BinaryVersion == null)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) UnityEngine.Debug.Log("ConfigController - VersionUpdateCheck() - No binary version detected.");
            }
            if (LatestVersion == null)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) UnityEngine.Debug.Log("ConfigController - VersionUpdateCheck() - No latest version detected.");
            }
            if (RequiredVersion == null)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) UnityEngine.Debug.Log("ConfigController - VersionUpdateCheck() - No required version detected.");
            }

            if (BinaryVersion == null || LatestVersion == null || RequiredVersion == null)
                return 0;

            // Each string must parse as System.Version, which needs at least a numeric
            // major.minor; any other form throws here.
            var binary = new Version(BinaryVersion);
            var latest = new Version(LatestVersion);
            var required = new Version(RequiredVersion);

            // This check comes first, so a build at or above latest returns 0 even if required is
            // higher.
            if (binary >= latest)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) UnityEngine.Debug.Log("ConfigController - VersionUpdateCheck() - Version is up to date");
                return 0;
            }
            // Example: binary 1.4 with latest 1.5 and required 1.2 returns 1 here. With required
            // 1.5, this check fails and the next branch returns 2.
            if (required <= binary && latest > binary)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) UnityEngine.Debug.Log("ConfigController - VersionUpdateCheck() - Version has update available");
                return 1;
            }
            if (required > binary)
            {
                if (Log.Validate(Log.Type.Server, Log.Verbosity.Info)) UnityEngine.Debug.Log("ConfigController - VersionUpdateCheck() - Version requires update");
                return 2;
            }
            return 0;
        }
    }
}
/// <summary>
/// Gives the refresh timestamp an object form, with a public field and a parameterless constructor,
/// which LastConfigRefresh serializes and deserializes through FileIO.
/// </summary>
public class DateTimeHolder
{
    public System.DateTime date;
    public DateTimeHolder() { }
    public DateTimeHolder(System.DateTime input)
    {
        date = input;
    }
}
