/*
 * Checks how the asset library starts up, caches bundles and downloads them, using a file tree
 * under the test directory. Bundle writes a bundle file as JSON that maps asset paths to views.
 * Serve puts such a file in a platform folder on the file server and adds its metadata record to
 * _meta. Start serializes _meta and a config whose file server prefix points at the files folder,
 * sets the streaming path and reachability, starts the game, and asserts that the library reported
 * ready. Every Serve for a run must therefore come before Start, and the assertions then read the
 * library's static state and logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANTAVAN.AssetLibrary;
using LANTAVAN.Server;
using LANTAVAN.Utilities;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class AssetLibraryTests : TestWorld
{
    /// <summary>
    /// Keys are "m" plus the current count, so every Serve adds a new record, even one for a name
    /// served before; Start writes the whole dictionary out as AssetMetaData.json.
    /// </summary>
    readonly Dictionary<string, object> _meta = new Dictionary<string, object>();

    /// <summary>
    /// Start sets this folder as Application.streamingAssetsPath, so bundles written here count as
    /// shipped with the app.
    /// </summary>
    string Streaming { get { return Path.Combine(Dir, "streaming"); } }
    /// <summary>
    /// Root of the file server; Serve writes into one subfolder per platform name.
    /// </summary>
    string Files { get { return Path.Combine(Dir, "files"); } }

    // A bundle file: asset path -> view ("crate") or null (blank placeholder).
    static void Bundle(string folder, string name, params string[] assets)
    {
        Directory.CreateDirectory(folder);
        // Each asset becomes the key "assets/test/<name>.prefab". Only "crate" gets a view, an
        // object named "Crate"; every other asset maps to null.
        var content = assets.ToDictionary(a => "assets/test/" + a + ".prefab", a => a == "crate" ? (object)new { name = "Crate" } : null);
        // The name keeps its case here. The first test writes "Local" yet expects GetBundleName to
        // give "local".
        File.WriteAllText(Path.Combine(folder, name + ".unity3d"), JsonConvert.SerializeObject(content));
    }

    // A bundle on the file server (platform folder) with its meta data on the server.
    void Serve(string name, string platform = "Standalone", string updatedAt = "2016-07-01T00:00:00Z", params string[] dependencies)
    {
        // The bundle holds one asset, name + "_art", which is the asset Downloaded looks for.
        Bundle(Path.Combine(Files, platform), name, name + "_art");
        // The record lists just one platform. The default updatedAt is the value the update test
        // treats as older than the last check.
        _meta["m" + _meta.Count] = new { name, description = name, dependencies, platforms = new[] { platform }, updatedAt };
    }

    void Start(bool online = true)
    {
        // Metadata is serialized only here, so bundles served after Start are unknown to that run.
        Seed("AssetMetaData.json", JsonConvert.SerializeObject(_meta));
        // AbsoluteUri turns the folder path into a file URI for the downloader.
        Seed("config.json", JsonConvert.SerializeObject(new { fileServerPrefix = new Uri(Files).AbsoluteUri }));
        Application.streamingAssetsPath = Streaming;
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        StartGame(120);
        // Fails the test at once if start-up never finished, before any other assertion runs.
        Assert.Contains(Engine.LogLines, l => l.Contains("asset library ready"));
    }

    bool Downloaded(string bundle)
    {
        // All three checks must pass: the catalogue holds the bundle, its "_art" asset is
        // registered, and the file was written through the game's FileIO storage.
        return AssetLibraryAssistant.BundleExists(bundle) && AssetLibraryAssistant.AssetExists(bundle + "_art") && FileIO.FileExists(bundle + ".unity3d");
    }

    [Fact]
    public void Initialize_CachesLocalBundlesAndDownloadsTheServersNewBundlesForThisPlatform()
    {
        Bundle(Streaming, "Local", "crate", "postcard", "secret");
        Serve("shared", dependencies: new[] { "hb.r.thm.t3" });
        Serve("hb.r.thm.t3");
        Serve("hb.r.thm.t1");
        Serve("phoneart", "IOS");
        // Hides "secret" on Standalone, so the local bundle is cached without that asset.
        AssetExclude.ExcludeList["Standalone"] = new[] { "secret" };

        // The finally block resets the static exclude list even if Start throws, so later tests
        // don't inherit the exclusion.
        try { Start(); }
        finally { AssetExclude.ExcludeList["Standalone"] = new string[0]; }

        Assert.Equal("local", AssetLibraryAssistant.GetBundleName("crate"));
        Assert.True(AssetLibraryAssistant.AssetExists("postcard") && FileIO.FileExists("local.unity3d"));
        Assert.False(AssetLibraryAssistant.AssetExists("secret"));
        // "shared" lists "hb.r.thm.t3" as a dependency. Both are expected on disk, while
        // "hb.r.thm.t1", served the same way but needed by nothing, stays in NonDownloadedBundles.
        Assert.True(Downloaded("shared"));
        Assert.True(Downloaded("hb.r.thm.t3"));
        Assert.False(AssetLibraryAssistant.BundleExists("hb.r.thm.t1"));
        // "phoneart" is served only for IOS, so a Standalone start ignores it.
        Assert.False(AssetLibraryAssistant.BundleExists("phoneart"));
        Assert.Contains("hb.r.thm.t1", AssetLibraryAssistant.NonDownloadedBundles.Select(m => m.Name));
        Assert.Equal(0, AssetLibraryAssistant.AssetDownloadQueueCount);
    }

    [Fact]
    public void Initialize_DownloadsARecordedBundleAgainOnlyWhenUpdatedSinceTheLastCheck()
    {
        Bundle(Streaming, "old", "crate");
        Bundle(Streaming, "fresh", "postcard");
        Serve("old", updatedAt: "2016-07-01T00:00:00Z");
        Serve("fresh", updatedAt: "2016-09-01T00:00:00Z");
        // The recorded last check time lies between the two updatedAt values, so only "fresh"
        // counts as updated. It is stored as a nullable DateTime.
        FileIO.WriteToDisk(FileIO.SerializeToString((DateTime?)new DateTime(2016, 8, 1, 0, 0, 0, DateTimeKind.Utc)), "AssetDownloaderData");

        Start();

        Assert.DoesNotContain(Engine.LogLines, l => l.Contains("Downloaded Asset bundle = old"));
        Assert.Contains(Engine.LogLines, l => l.Contains("Downloaded Asset bundle = fresh"));
    }

    [Fact]
    public void Initialize_FetchesAFailedUpdateAgainOnTheNextStart()
    {
        Bundle(Streaming, "old", "crate");
        Bundle(Streaming, "res", "postcard");
        Serve("old", updatedAt: "2016-09-01T00:00:00Z");
        Serve("res", updatedAt: "2016-09-01T00:00:00Z");
        Serve("fresh");
        // With both server files deleted, the first start fails to fetch "old" and "res".
        File.Delete(Path.Combine(Files, "Standalone", "old.unity3d"));
        File.Delete(Path.Combine(Files, "Standalone", "res.unity3d"));
        // Registers "res" as a resource bundle with no entries; it is registered again before the
        // second start.
        AssetLibraryAssistant.ResourceBundleCatalogue["res"] = new List<string>();
        Start();
        Assert.Contains(Engine.LogLines, l => l.Contains("Error loading asset bundle: old"));
        Assert.Contains(Engine.LogLines, l => l.Contains("Error loading asset bundle: res"));

        Restart();
        // Serving again rewrites the deleted files. updatedAt is unchanged, so the second start is
        // expected to fetch these bundles only because the earlier attempt failed, and not to
        // fetch "fresh" again.
        Serve("old", updatedAt: "2016-09-01T00:00:00Z");
        Serve("res", updatedAt: "2016-09-01T00:00:00Z");
        AssetLibraryAssistant.ResourceBundleCatalogue["res"] = new List<string>();
        Start();

        Assert.True(Downloaded("old") && Downloaded("res"));
        Assert.DoesNotContain(Engine.LogLines, l => l.Contains("Downloaded Asset bundle = fresh"));
    }

    [Fact]
    public void Initialize_Offline_CachesLocalBundlesOnlyAndWarns()
    {
        Bundle(Streaming, "local", "crate");
        Serve("shared");

        // With no reachability nothing is fetched. Only the streaming bundle gets cached, and
        // IsDownloadRequired then reports false.
        Start(online: false);

        Assert.True(AssetLibraryAssistant.AssetExists("crate"));
        Assert.False(AssetLibraryAssistant.BundleExists("shared"));
        Assert.Contains(Engine.LogLines, l => l.Contains("No internet connection"));
        Assert.False(AssetLibraryAssistant.IsDownloadRequired());
    }

    [Fact]
    public void Load_GivesAnAssetByNameFromItsBundle()
    {
        Bundle(Streaming, "local", "crate", "postcard");
        Start();

        // Looks the asset up by its view name "Crate", not by its file key.
        Assert.Equal("Crate", AssetLibraryAssistant.Load<GameObject>("Crate").name);
        // After the pool is cleared, the callback overload still finds "postcard" and hands a
        // non-null Sprite to the callback.
        AssetLibraryAssistant.ClearBundleMemoryPool();
        Sprite sprite = null;
        AssetLibraryAssistant.Load<Sprite>("postcard", s => sprite = s);
        Assert.NotNull(sprite);
        Assert.Null(AssetLibraryAssistant.Load<GameObject>("missing"));
    }

    [Fact]
    public void IsDownloadRequired_QueuesTheBundlesThatATriggerMakesNeeded()
    {
        Serve("hb.r.thm.t1");
        Serve("hb.r.thm.t3");
        Start();

        Dictionary<string, AssetTrigger.TriggerCondition> products;
        // Both bundles are left undownloaded at start. Only "hb.r.thm.t1" is reported, as
        // Available, and queued, so NonDownloadedBundles keeps just "hb.r.thm.t3".
        Assert.True(AssetLibraryAssistant.IsDownloadRequired(out products));

        Assert.Equal(AssetTrigger.TriggerCondition.Available, products["hb.r.thm.t1"]);
        Assert.Single(products);
        Assert.Equal(1, AssetLibraryAssistant.AssetDownloadQueueCount);
        Assert.Equal(new[] { "hb.r.thm.t3" }, AssetLibraryAssistant.NonDownloadedBundles.Select(m => m.Name));
    }

    [Fact]
    public void Download_FetchesTheQueueDropsBadNamesAndKeepsFailedBundlesQueued()
    {
        Serve("extra");
        File.WriteAllText(Path.Combine(Files, "Standalone", "broken.unity3d"), "not a bundle");
        // Four queued entries: a name with a path segment, a bundle with no server file, a file
        // that isn't JSON, and one valid bundle.
        var queue = new[] { "../evil", "gone", "broken", "extra" }.Select(n => new { Name = n, Platforms = new[] { "Standalone" } });
        FileIO.WriteToDisk(JsonConvert.SerializeObject(queue), "AssetDownloadQueue");
        // Starting offline leaves the saved queue untouched. Reachability is switched on
        // afterwards so that the explicit Download call does the fetching.
        Start(online: false);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        bool downloaded = false;
        // The callback is still expected to run even though some entries fail.
        AssetLibraryAssistant.Download(() => downloaded = true);
        Engine.Run(2);

        Assert.True(downloaded);
        Assert.False(AssetLibraryAssistant.IsDownloading);
        Assert.True(Downloaded("extra"));
        Assert.Contains(Engine.LogLines, l => l.Contains("Invalid asset bundle name: ../evil"));
        Assert.Contains(Engine.LogLines, l => l.Contains("Error loading asset bundle: gone"));
        Assert.Contains(Engine.LogLines, l => l.Contains("Error loading asset bundle: broken"));
        // The invalid name is dropped and "extra" completes, so only "gone" and "broken" stay
        // queued: 4 - 1 - 1 = 2.
        Assert.Equal(2, AssetLibraryAssistant.AssetDownloadQueueCount);
    }
}
