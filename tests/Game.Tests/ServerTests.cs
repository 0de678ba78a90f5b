/*
 * Exercises the server layer against a Parse server whose data sits in the test's own folder:
 * saving, fetching and counting objects, the user sign-up, login and logout cycle, a failing cloud
 * function, the request time-out, remote config with its defaults, the version check popup,
 * announcement downloading, and building server user records from local ones. Each test starts
 * with a fresh folder and reset statics from TestWorld. Most calls report through callbacks that
 * are asserted right after the call, so the tests expect results before the call returns; only the
 * time-out and announcement tests advance engine time to get them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LANTAVAN.Server;
using LANTAVAN.Server.Core;
using LANTAVAN.Server.Core.ServerData;
using LANTAVAN.Utilities;
using Parse;
using UnityEngine;
using UserInterface.Popups;
using Xunit;
using Local = LANTAVAN.Server.Core.LocalData;

public class ServerTests : TestWorld
{
    /// <summary>
    /// Base64 image bytes written to two files for the announcement test, which then checks the
    /// loaded images' width.
    /// </summary>
    const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

    [Fact]
    public void ObjectsAreSavedFetchedAndCounted()
    {
        var meta = new AssetMetaData { Name = "b1", Platforms = new List<string> { "Android" } };
        ServerResult saved = null;
        // Only the first save passes a callback, and it is read on the next line, so the save must
        // report before SaveServerObject returns.
        ApiAssistant.SaveServerObject(meta, r => saved = r);
        ApiAssistant.SaveServerObject(new AssetMetaData { Name = "b2" });
        Assert.True(saved.isSuccessful);

        ServerResult<AssetMetaData> one = null;
        ApiAssistant.FetchServerObject<AssetMetaData>("AssetMetaData", "name", "b1", r => one = r);
        // The save fills meta.ObjectId, and a fetch by the "name" key must return that same id.
        Assert.Equal(meta.ObjectId, one.payload.ObjectId);

        ServerResult<List<AssetMetaData>> many = null;
        // With an empty value the query matches both saved objects, b1 and b2; the next call shows
        // that limit caps the list at one.
        ApiAssistant.FetchServerObjects<AssetMetaData>("AssetMetaData", "name", string.Empty, r => many = r);
        Assert.Equal(2, many.payload.Count);
        ApiAssistant.FetchServerObjects<AssetMetaData>("AssetMetaData", "name", string.Empty, r => many = r, limit: 1);
        Assert.Single(many.payload);

        ServerResult<int> count = null;
        // The count matches on the value, so only b2 is counted.
        ApiAssistant.CountServerObject("AssetMetaData", "name", "b2", r => count = r);
        Assert.Equal(1, count.payload);

        // b3 was never saved, so the fetch reports failure with ObjectNotFound as its status code.
        ApiAssistant.FetchServerObject<AssetMetaData>("AssetMetaData", "name", "b3", r => one = r);
        Assert.False(one.isSuccessful);
        Assert.Equal(ParseException.ObjectNotFound, one.statusCode);
    }

    [Fact]
    public void UserSignsUpLogsInAndIsFetched()
    {
        // The server User copies the local record, so the 50 currency set here is what the later
        // fetch by socialNetworkId returns.
        var local = new Local.User { Username = "ann", SocialNetworkId = "fb1" };
        local.Wallet.StdCurrency = 50;
        var user = new User(local) { Password = "pw" };
        ServerResult result = null;
        ApiAssistant.SignUpUser(user, r => result = r);
        Assert.True(result.isSuccessful);
        // A successful sign-up also makes the new user the current user.
        Assert.True(ApiAssistant.IsUserAuthenticated(ApiAssistant.FetchCurrentUser()));

        // A second sign-up from the same local record is rejected with UsernameTaken, even with a
        // different password.
        ApiAssistant.SignUpUser(new User(local) { Password = "x" }, r => result = r);
        Assert.Equal(ParseException.UsernameTaken, result.statusCode);

        // After logout there is no current user, and the signed-up object no longer counts as
        // authenticated.
        ApiAssistant.LogoutUser(r => result = r);
        Assert.Null(ApiAssistant.FetchCurrentUser());
        Assert.False(ApiAssistant.IsUserAuthenticated(user));

        // Credentials go as a username and password pair, so the wrong password fails and the
        // right one logs in as the same ObjectId as at sign-up.
        ApiAssistant.LoginUser(new KeyValuePair<string, string>("ann", "nope"), r => result = r);
        Assert.False(result.isSuccessful);
        ApiAssistant.LoginUser(new KeyValuePair<string, string>("ann", "pw"), r => result = r);
        Assert.True(result.isSuccessful);
        Assert.Equal(user.ObjectId, ApiAssistant.FetchCurrentUser().ObjectId);

        ServerResult<User> fetched = null;
        ApiAssistant.FetchUser("socialNetworkId", "fb1", r => fetched = r);
        Assert.True(fetched.payload.IsValid());
        Assert.Equal(50, fetched.payload.Wallet.StdCurrency);

        // The changed wallet is saved, and FetchFriends asked for fb1 and fb2 returns only the one
        // user that exists, carrying the new value 70.
        fetched.payload.Wallet.StdCurrency = 70;
        ApiAssistant.SaveUser(fetched.payload, r => result = r);
        ServerResult<List<User>> friends = null;
        ApiAssistant.FetchFriends("socialNetworkId", new List<string> { "fb1", "fb2" }, r => friends = r);
        Assert.Equal(70, Assert.Single(friends.payload).Wallet.StdCurrency);
    }

    [Fact]
    public void AnUnknownCloudFunctionFails()
    {
        ServerResult missing = null;
        // No function named "Missing" exists on the server, so the call fails with ScriptFailed.
        ApiAssistant.CloudFunc("Missing", new Dictionary<string, object>(), r => missing = r);
        Assert.False(missing.isSuccessful);
        Assert.Equal(ParseException.ScriptFailed, missing.statusCode);
    }

    [Fact]
    public void UnansweredCallEndsInTheTimeOutOnce()
    {
        var results = new List<ServerResult<User>>();
        // While stalled the server never answers, so only the time-out can produce a result.
        ParseServer.Stalled = true;
        // The trailing 2 is the time-out. After 1.9 seconds of engine time nothing has arrived,
        // and after 2.1 seconds the time-out result has.
        ApiAssistant.FetchUser("username", "ann", results.Add, 2);
        Engine.Run(1.9f);
        Assert.Empty(results);
        Engine.Run(0.2f);
        // Un-stalling and running on checks that a late answer adds no second result, so Single
        // must still hold.
        ParseServer.Stalled = false;
        Engine.Run(0.1f);
        var timedOut = Assert.Single(results);
        Assert.False(timedOut.isSuccessful);
        Assert.Equal(Constants.TIME_OUT_RESULT.statusCode, timedOut.statusCode);
    }

    [Fact]
    public void ConfigValuesComeFromTheRetrievedConfigElseDefaults()
    {
        Assert.True(ConfigAssistant.ConfigFetchRequired());
        // Seeding the file alone changes nothing: the interval stays at its default of 60 until
        // RetrieveConfig reads the file.
        Seed("config.json", "{\"configRefreshInterval\": 600, \"fileServerPrefix\": \"file:///srv\", \"crossPromotionList\": [\"a\", \"b\"], \"useFacebookInvite\": true, \"theme\": \"dark\"}");
        Assert.Equal(60, ConfigAssistant.ConfigRefreshInterval);

        ServerResult retrieved = null;
        ConfigAssistant.RetrieveConfig(r => retrieved = r);
        Assert.True(retrieved.isSuccessful);
        Assert.False(ConfigAssistant.ConfigFetchRequired());
        Assert.Equal(600, ConfigAssistant.ConfigRefreshInterval);
        Assert.Equal("file:///srv", ConfigAssistant.FileServerPrefix);
        Assert.Equal(new List<string> { "a", "b" }, ConfigAssistant.CrossPromotionList);
        Assert.True(ConfigAssistant.UseFacebookInvite);
        // The seed gives theme as the string "dark", yet Theme stays 0; MessagePollRate is not
        // seeded and keeps its default of 240.
        Assert.Equal(0, ConfigAssistant.Theme);
        Assert.Equal(240, ConfigAssistant.MessagePollRate);
    }

    [Fact]
    public void VersionCheckOffersOrRequiresTheUpdate()
    {
        string popup = "Popups/VersionCheckPopup(Clone)";
        // With no config retrieved, the check returns 0 and no popup is shown.
        Assert.Equal(0, ConfigAssistant.VersionUpdateCheck());
        Assert.False(VersionCheckPopup.VersionCheck());
        Assert.Null(Engine.Find(popup));

        // A newer binary version with a lower required version makes the update optional, so the
        // popup offers Later.
        Seed("config.json", "{\"binaryVersionAndroid\": \"1.1.0\", \"requiredVersionAndroid\": \"1.0.0\"}");
        ConfigAssistant.RetrieveConfig();
        Assert.True(VersionCheckPopup.VersionCheck());
        Engine.Step();
        Assert.True(Engine.Tap(popup + "/Later"));
        Engine.Step();
        Assert.Null(Engine.Find(popup));

        // Raising the required version makes VersionUpdateCheck return 2, and the popup shows
        // Update with no Later button.
        Seed("config.json", "{\"binaryVersionAndroid\": \"1.2.0\", \"requiredVersionAndroid\": \"1.1.0\"}");
        ConfigAssistant.RetrieveConfig();
        Assert.Equal(2, ConfigAssistant.VersionUpdateCheck());
        Assert.True(VersionCheckPopup.VersionCheck());
        Engine.Step();
        Assert.NotNull(Engine.Find(popup + "/Update"));
        Assert.Null(Engine.Find(popup + "/Later"));
    }

    [Fact]
    public void AnnouncementIsFetchedOnceWithItsImages()
    {
        string full = Path.Combine(Dir, "full.png"), pop = Path.Combine(Dir, "pop.png");
        File.WriteAllBytes(full, Convert.FromBase64String(Png));
        File.WriteAllBytes(pop, Convert.FromBase64String(Png));
        // Three announcements: old and new for Android, and one for IOS that never becomes the
        // cached one in the checks below. Only "new" names image files, as file URLs.
        Seed("Announcement.json", "{\"old\": {\"platform\": \"Android\", \"createdAt\": \"2016-01-01T00:00:00Z\"}, " +
            "\"new\": {\"platform\": \"Android\", \"createdAt\": \"2016-02-01T00:00:00Z\", \"fullScreenUrl\": \"file://" + full + "\", \"popImageUrl\": \"file://" + pop + "\"}, " +
            "\"ios\": {\"platform\": \"IOS\", \"createdAt\": \"2016-03-01T00:00:00Z\"}}");
        // The downloader is a component, so it needs a GameObject in the scene before Fetch is
        // called.
        new GameObject("Announcements").AddComponent<AnnouncementDownloader>();
        // The chosen announcement is only kept in a private static field, so reflection reads it.
        FieldInfo cached = typeof(AnnouncementDownloader).GetField("_cachedAnnouncement", BindingFlags.NonPublic | BindingFlags.Static);

        int calls = 0;
        // The first fetch picks "new", the later Android one, loads both of its images, and adds
        // its id to the stored ReadAnnouncements list.
        AnnouncementDownloader.Fetch(() => calls++);
        Engine.Run(0.5f);
        Assert.Equal(1, calls);
        var shown = (Local.Announcement)cached.GetValue(null);
        Assert.Equal("new", shown.ObjectId);
        Assert.Equal(1, shown.FullScreen.width);
        Assert.Equal(1, shown.PopImage.width);
        var read = FileIO.Deserialize<List<string>>(Obfuscator.DeObfuscate(FileIO.ReadFromDisk<byte[]>("ReadAnnouncements")));
        Assert.Equal(new List<string> { "new" }, read);

        // With "new" already read, the next fetch falls back to "old". A third fetch finds nothing
        // unread, keeps "old" cached, and still calls back, which makes three calls.
        AnnouncementDownloader.Fetch(() => calls++);
        Engine.Run(0.5f);
        Assert.Equal("old", ((Local.Announcement)cached.GetValue(null)).ObjectId);
        AnnouncementDownloader.Fetch(() => calls++);
        Engine.Run(0.5f);
        Assert.Equal(3, calls);
        Assert.Equal("old", ((Local.Announcement)cached.GetValue(null)).ObjectId);
        read = FileIO.Deserialize<List<string>>(Obfuscator.DeObfuscate(FileIO.ReadFromDisk<byte[]>("ReadAnnouncements")));
        // The read list grows in the order shown, with no repeated id.
        Assert.Equal(new List<string> { "new", "old" }, read);
    }

    [Fact]
    public void ServerRecordsAreBuiltAndRefreshedFromLocalRecords()
    {
        var local = new Local.User { Username = "ann" };
        local.Wallet.DurablePurchases.Add("hb.r.thm.t1");
        local.Support.Version = "1.0.0";
        // A User built from a local record copies its username and durable purchases, and with a
        // username it counts as valid.
        var user = new User(local);
        Assert.True(user.IsValid());
        Assert.Equal("hb.r.thm.t1", Assert.Single(user.Wallet.DurablePurchases));

        local.Username = "bob";
        local.Wallet.StdCurrency = 5;
        local.Support.Devices.Add("phone");
        local.GameState.Stars.Add(3);
        // Populate refreshes username, wallet, support devices and game state from the changed
        // local record.
        user.Populate(local);
        Assert.Equal("bob", ((IUser)user).Username);
        Assert.Equal(5, user.Wallet.StdCurrency);
        Assert.Equal("phone", Assert.Single(user.Support.Devices));
        Assert.Equal(3, Assert.Single(user.GameState.Stars));

        // A User built without a local record is not valid until Populate fills it.
        var bare = new User();
        Assert.False(bare.IsValid());
        bare.Populate(local);
        Assert.True(bare.IsValid());
    }
}
