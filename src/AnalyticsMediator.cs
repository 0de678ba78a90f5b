/*
 * Collects game events and forwards each one to every analytics service that Init registers, while
 * keeping a small persisted record in AnalyticStorage. That record is loaded lazily from disk on
 * first access and written back through SaveData whenever a one-time flag, the currency code or
 * the social level changes. Init must run first: it records the first launch, builds and registers
 * the AppsFlyer and GameAnalytics wrappers, and fires the app-open event. Several fire methods
 * also update derived state as they pass, such as one-shot indicators, the highest failed level,
 * and GameAnalytics custom dimensions for purchased premium currency, social level and restaurant
 * level.
 */
using System;
using System.Collections.Generic;
using Purchasing;
using LANTAVAN.Server;
using LANTAVAN.Utilities;
using UnityEngine;

public static class AnalyticsMediator
{
    /// <summary>
    /// File name used by both the lazy loader and SaveData, so the two always read and write the
    /// same record.
    /// </summary>
    private const string STORAGE_FILENAME = "AnalyticStorage";

    private static AnalyticStorage _storage;
    /// <summary>
    /// Loads the record once and caches it in _storage, so every later access returns the same
    /// instance and edits to it persist only when SaveData is called.
    /// </summary>
    private static AnalyticStorage _Storage
    {
        get
        {
            if (_storage == null)
            {
                if (FileIO.FileExists(STORAGE_FILENAME, string.Empty))
                {
                    // The bytes on disk are run through the inverse of the transform SaveData
                    // applies, then deserialized, so the load and save steps must stay mirror
                    // images.
                    byte[] data = FileIO.ReadFromDisk<byte[]>(STORAGE_FILENAME, string.Empty);
                    data = Obfuscator.DeObfuscate(data);
                    _storage = FileIO.Deserialize<AnalyticStorage>(data);
                }
                else
                {
                    // With no file yet, a fresh record starts with firstRun true and socialLevel
                    // -1, which Init and SetSocialDimension treat as a brand-new install.
                    _storage = new AnalyticStorage();
                }
            }
            return _storage;
        }
    }

    /// <summary>
    /// Highest level failed since Init reset it to -1; FireLevelComplete compares against it to
    /// detect a retry.
    /// </summary>
    public static int LastFailedLevel { get; private set; }

    /// <summary>
    /// The field initializer gives SetDiamondDimension and SetSocialDimension a wrapper to call
    /// even before Init, though Init replaces it with the instance it registers.
    /// </summary>
    private static GameAnalyticsWrapper _gameAnalytics = new GameAnalyticsWrapper();
    /// <summary>
    /// Every fire and set method loops over this list, so an event goes nowhere until Init has
    /// added the services.
    /// </summary>
    private static List<IAnalytic> _services = new List<IAnalytic>();

    /// <summary>
    /// -1 marks the total as not yet computed; the getter fills it from the stored receipts on
    /// first read.
    /// </summary>
    private static int _totalPurchasedCurrency = -1;

    public static int TotalPurchasedCurrency
    {
        get
        {
            if (_totalPurchasedCurrency < 0)
            {
                _totalPurchasedCurrency = GetTotalPurchasedPremium();
            }
            return _totalPurchasedCurrency;
        }
        set
        {
            _totalPurchasedCurrency = value;
        }
    }

    private static bool LogEvents = false;

    /// <summary>
    /// Reads firstRun before clearing it, so the services are told whether this launch is the first
    /// one, and saves at once so the install date survives even if the app quits straight away.
    /// </summary>
    public static void Init()
    {
        bool firstPlay = _Storage.firstRun;
        if (firstPlay)
        {
            _Storage.firstRun = false;
            _Storage.installDate = DateTime.UtcNow;
            SaveData();
        }

        // Init AppsFlyer
        AppsFlyerWrapper appsFlyer = AppsFlyerWrapper.GetInstance();
        string iosGroupId = "com.lanvavia.chefsquest";
        appsFlyer.Init("YOUR_APPSFLYER_DEV_KEY", iosGroupId, firstPlay, "YOUR_GOOGLE_API_KEY");
        // Services are added before FireEvent below, so the app-open event and the first-play
        // indicator reach both of them.
        _services.Add(appsFlyer);

        // Init GameAnalytics
        _gameAnalytics = new GameAnalyticsWrapper();
        _gameAnalytics.Init(string.Empty, string.Empty, firstPlay, string.Empty);
        _services.Add(_gameAnalytics);

        if(LogEvents)
            Debug.Log(Cyan("Analytics Initialised. First Play: " + firstPlay));

        FireEvent("General:OpenedApp");

        if (firstPlay)
        {
            FireIndicator("FirstPlay");
        }

        // Reset last so a new session never counts a failure from an earlier one as a retry.
        LastFailedLevel = -1;
    }

    public static void SetupDimensions()
    {
        SetDimensions();
    }

    /// <summary>
    /// Wraps text in Unity rich-text colour tags for the console; Red marks indicators and Cyan
    /// marks all other log lines.
    /// </summary>
    private static string Cyan(string input)
    {
        return "<color=cyan>" + input + "</color>";
    }

    private static string Red(string input)
    {
        return "<color=red>" + input + "</color>";
    }

    /// <summary>
    /// Sums the premium amounts of past currency purchases from the wallet's receipt strings; an
    /// empty or null list gives 0.
    /// </summary>
    private static int GetTotalPurchasedPremium()
    {
        List<string> receiptDatas = WalletAssistant.FiatReceipts;
        if (receiptDatas == null || receiptDatas.Count == 0)
        {
            return 0;
        }
        int totalPurchasedPremium = 0;

        for (int i = 0; i < receiptDatas.Count; i++)
        {
            // Takes the part before the first comma and then the text after its first colon as the
            // product id, so a receipt "x:p1,y" yields "p1"; receipts with no colon are skipped.
            string[] splitData = receiptDatas[i].Split(',');
            splitData = splitData[0].Split(':');
            string productId = splitData.Length > 1 ? splitData[1] : "";
            if (string.IsNullOrEmpty(productId)) continue;
            // Receipts for ids that do not resolve to a currency product, or whose product grants
            // non-premium currency, add nothing.
            CurrencyProduct pack = ProductList.GetProduct<CurrencyProduct>(productId);
            if (pack == null) { continue; }
            if (pack.Currency == Currency.Premium)
            {
                totalPurchasedPremium += pack.Amount;
            }
        }

        return totalPurchasedPremium;
    }

    public static void SaveData()
    {
        byte[] data = FileIO.SerializeToBytes(_Storage);
        data = Obfuscator.Obfuscate(data);
        FileIO.WriteToDisk(data, STORAGE_FILENAME, string.Empty);
    }

    /// <summary>
    /// Pushes all three custom dimensions; SetupDimensions is the public way to call it.
    /// </summary>
    static void SetDimensions()
    {
        // Adding 0 leaves the total unchanged but forces the lazy receipt sum and resends the
        // current value.
        SetDiamondDimension(0);
        // Clamps the unset value -1 up to 0, so on a fresh record the "NonFacebookUser" dimension
        // is sent and 0 is stored.
        SetSocialDimension(_Storage.socialLevel < 0 ? 0 : _Storage.socialLevel);
        SetRestaurantDimension();
    }

    static void SetDiamondDimension(int amount)
    {
        TotalPurchasedCurrency += amount;
        _gameAnalytics.SetCustomDimension2(TotalPurchasedCurrency);
    }

    static void SetSocialDimension(int level)
    {
        // The social level only rises: with 1 stored, a call with 2 sends "MessageUser" and stores
        // 2, while a later call with 1 returns here without sending anything.
        if (_Storage.socialLevel >= level)
        {
            return;
        }
        // The list index is the level, from 0 to 3.
        List<string> levelNames = new List<string>() { "NonFacebookUser", "LoggedInUser", "MessageUser", "InviteUser" };
        _gameAnalytics.SetCustomDimension1(levelNames[Mathf.Clamp(level, 0, levelNames.Count)]);
        _Storage.socialLevel = level;
        SaveData();
    }

    public static void SetRestaurantDimension()
    {
        _gameAnalytics.SetCustomDimension3(PatronQueue.Level);
    }

    /// <summary>
    /// Fires once per install, and only after the tutorial's "restaurant" checkpoint is cleared and
    /// for any product id other than the one excluded here.
    /// </summary>
    public static void RestaurantInteractionIndicator(string productId)
    {
        if (!Mediators.Tutorial.TutorialMediator.CheckPointsCleared.Contains("restaurant") || productId == "hb.r.prp.md.t1.a") return;
        // Each indicator method follows the same pattern: return if its stored flag is set,
        // otherwise fire, set the flag and save, so each indicator goes out at most once per
        // install.
        if (_Storage.restaurantIndicatorSent) return;

        FireIndicator("RestaurantInteraction");

        _Storage.restaurantIndicatorSent = true;
        SaveData();
    }

    public static void UsedPowerupIndicator()
    {
        if (_Storage.powerupIndicatorSent) return;

        FireIndicator("UsedPowerup");

        _Storage.powerupIndicatorSent = true;
        SaveData();
    }

    public static void RetriedPuzzleIndicator()
    {
        if (_Storage.retriedPuzzleIndicatorSent) return;

        FireIndicator("RetriedPuzzle");

        _Storage.retriedPuzzleIndicatorSent = true;
        SaveData();
    }

    public static void OpenedDiamondStoreIndicator()
    {
        if (_Storage.openedStoreIndicatorSent) return;

        FireIndicator("OpenedDiamondStore");

        _Storage.openedStoreIndicatorSent = true;
        SaveData();
    }

    public static void CompleteCelebTutorialIndicator()
    {
        if (_Storage.completedCelebTuteIndicatorSent) return;

        FireIndicator("CompleteTutorial");

        _Storage.completedCelebTuteIndicatorSent = true;
        SaveData();
    }

    /// <summary>
    /// Runs on every purchase event, but only the first one gets past the stored purchasedBefore
    /// flag.
    /// </summary>
    public static void FirstPurchaseTutorialIndicator(string product)
    {
        if (_Storage.purchasedBefore) return;

        FireIndicator("FirstPurchase");

        _Storage.purchasedBefore = true;
        // Whole days since install, truncated: a purchase 2.7 days after installing reports 2.
        FireEvent("Purchase:FirstPurchase:TimeAfter", (int)((DateTime.UtcNow - _Storage.installDate).TotalDays));
        FireEvent("Purchase:FirstPurchase:Level", Mediators.ProgressionMediator.GetCompletedLevels());
        FireEvent("Purchase:FirstPurchase:" + product);

        SaveData();
    }

    /// <summary>
    /// Sends a one-shot milestone to every service; callers hold the stored flags that keep it from
    /// repeating.
    /// </summary>
    private static void FireIndicator(string id)
    {
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireIndicator(id);
        }
        if (LogEvents) Debug.Log(Red("Fire Indicator: " + id));
    }

    public static void SetBirthYear(int year)
    {
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].SetBirthYear(year);
        }
    }

    public static void SetGender(bool isMale)
    {
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].SetGender(isMale);
        }
    }

    /// <summary>
    /// Keeps only the first non-empty code ever reported; later codes and empty input are ignored,
    /// and the kept code replaces the one passed to FirePurchaseEvent.
    /// </summary>
    public static void SetCurrencyCode(string currencyCode)
    {
        if (!string.IsNullOrEmpty(_Storage.currencyCode) || string.IsNullOrEmpty(currencyCode)) return;

        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].SetCurrencyCode(currencyCode);
        }
        _Storage.currencyCode = currencyCode;
        if (LogEvents) Debug.Log(Cyan("Saved Currency Code: " + currencyCode));
        SaveData();
    }

    public static void AddUserId(string id)
    {
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].AddUserId(id);
        }
    }

    public static void FireEvent(string id)
    {
        if (LogEvents) Debug.Log(Cyan("Fire General: " + id));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireEvent(id);
        }
    }

    /// <summary>
    /// The float overload also receives the int values passed by the day-count and level-count
    /// events.
    /// </summary>
    public static void FireEvent(string id, float value)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire GeneralwFloat: {0}({1})", id, value)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireEvent(id, value);
        }
    }

    public static void FireDiscreteEvent(string id, int value)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Descrete: {0}-{1}", id, value)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireDiscreteEvent(id, value);
        }
    }

    public static void FireEvent(string id, string value)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Descrete: {0}-{1}", id, value)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireEvent(id, value);
        }
    }

    /// <summary>
    /// Completing the level last recorded as failed counts as a retry: fail 5 then complete 5 fires
    /// the indicator, but fail 5, fail 3, complete 3 does not, since LastFailedLevel stays at 5.
    /// </summary>
    public static void FireLevelComplete(int level, int score)
    {
        if (LastFailedLevel == level)
        {
            RetriedPuzzleIndicator();
        }

        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Level Complete: {0}-{1}", level, score)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireLevelComplete(level, score);
        }
    }

    public static void FireLevelFailed(int level)
    {
        // Keeps the highest failed level rather than the most recent one.
        if (level > LastFailedLevel)
        {
            LastFailedLevel = level;
        }

        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Level Failed: {0}", level)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireLevelFailed(level);
        }
    }

    public static void FireLevelStart(int level)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Level Start: {0}", level)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireLevelStart(level);
        }
    }

    public static void FireLevelReplayed(int level, int score)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Level Replayed: {0}", level)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireLevelReplayed(level, score);
        }
    }

    public static void FireTutorialStepComplete(int step)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Tute Step Complete: {0}", step)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireTuteStepComplete(step);
        }
    }

    public static void FireTutorialStepStart(int step)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Tute Step Start: {0}", step)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireTuteStepStart(step);
        }
    }

    public static void FireTutorialComplete(bool success)
    {
        CompleteCelebTutorialIndicator();

        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Tute Complete: {0}", success)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireTutorialComplete(success);
        }
    }

	public static void FirePurchaseEvent(string product, string currencyCode, string receipt, string signature, string cost, string source, bool valid) 
	{
        // The currency code passed in is discarded in favour of the stored one, so purchases
        // report whatever SetCurrencyCode first recorded, empty until then.
        currencyCode = _Storage.currencyCode;
		if (LogEvents) Debug.Log(Cyan(string.Format("Fire Purchase Event: p:{0} c:{1} r:{2} s:{3}, c:{4}, s:{5} v:{6}", product, currencyCode, receipt, signature, cost, source, valid)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FirePurchaseEvent(product, currencyCode, receipt, signature, cost, source, valid);
        }
        // Runs after the services get the purchase, so the first-purchase indicator and its extra
        // events follow the purchase itself.
        FirstPurchaseTutorialIndicator(product);
    }

    public static void FireSpentCurrency(string type, int amount, string product, string productType)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Spend Currency: c:{0} a:{1} p:{2} t:{3}", type, amount, product, productType)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireSpentCurrency(type, amount, product, productType);
        }
        // Premium spending also records how many levels the player had completed when spending.
        if (type == "Premium")
        {
            FireEvent("Purchase:ByLevel:Premium", Mediators.ProgressionMediator.GetCompletedLevels());
        }
    }

    public static void FireReceivcedCurrency(string type, int amount, string product, string productType)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Received Currency: c:{0} a:{1} p:{2} t:{3}", type, amount, product, productType)));

        // Only premium currency bought through IAP raises the purchased-currency dimension;
        // rewards and other sources do not.
        if (type == "Premium" && productType == "IAP")
        {
            SetDiamondDimension(amount);
        }

        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireReceivedCurrency(type, amount, product, productType);
        }
    }

    public static void FireAchievementUnlocked(string id)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Achievemt Unlocked: {0}", id)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireAchievementUnlocked(id);
        }
    }

    public static void FireSocialLogin(string network, string source)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Social Login: {0}-{1}", network, source)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireSocialLogin(network, source);
        }
        // Only a Facebook login raises the social level, to 1.
        if (network == "Facebook")
        {
            SetSocialDimension(1);
        }
    }

    public static void FireSocialRequest(string shareId, string source)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Social Request: {0}-{1}", shareId, source)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireSocialRequest(shareId, source);
        }
        SetSocialDimension(2);
    }

    public static void FireSocialInvite(string source)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Social Invite: {0}", source)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireSocialInvite(source);
            SetSocialDimension(3);
        }
    }

    public static void FireOpenedFromPush(string pushId)
    {
        if (LogEvents) Debug.Log(Cyan(string.Format("Fire Open from Push: {0}", pushId)));
        for (int i = 0; i < _services.Count; i++)
        {
            _services[i].FireOpenedFromPush(pushId);
        }
    }

    /// <summary>
    /// The quest number is appended to each event name, so quest 3 fires
    /// "Progression:QuestComplete:Quest3" and a whole-day install age under "LifetimeAtQuest3".
    /// </summary>
    public static void ChefQuestComplete(int quest)
    {
        FireEvent("Progression:QuestComplete:Quest" + quest);
        FireEvent("Progression:QuestComplete:LifetimeAtQuest" + quest, (int)((DateTime.UtcNow - _Storage.installDate).TotalDays));
    }
}

/// <summary>
/// Serialized record of the mediator's one-time flags, install date, first reported currency code
/// and social level.
/// </summary>
class AnalyticStorage
{
    public int spentPremiumCurrency = 0;
    public bool restaurantIndicatorSent = false;
    public bool powerupIndicatorSent = false;
    public bool retriedPuzzleIndicatorSent = false;
    public bool openedStoreIndicatorSent = false;
    public bool completedCelebTuteIndicatorSent = false;
    public bool purchasedBefore = false;
    public DateTime installDate;
    public bool firstRun = true;
    public string currencyCode = string.Empty;
    /// <summary>
    /// -1 means no social dimension has been set yet.
    /// </summary>
    public int socialLevel = -1;
}
