/*
 * Sends each analytics call of IAnalytic to the AppsFlyer SDK as a named event with alternating
 * key and value arguments, or as user data for the profile setters. GetInstance creates one
 * instance the first time it is called and then keeps returning it. The wrapper holds no other
 * state, so each method is a single SDK call with nothing to prepare beforehand. Event names are
 * fixed strings here, e.g. FireLevelStart(7) sends "LevelStart" with level 7.
 */
using AppsFlyerSDK;

/// <summary>Sends the game's events to AppsFlyer, each as an event with its values.</summary>
public class AppsFlyerWrapper : IAnalytic
{
    /// <summary>
    /// Filled by the first GetInstance call; the class declares no constructor, so `new
    /// AppsFlyerWrapper()` elsewhere would still create a separate instance.
    /// </summary>
    private static AppsFlyerWrapper _instance;

    public static AppsFlyerWrapper GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AppsFlyerWrapper();
        }
        return _instance;
    }

    public void Init(string key, string secondaryKey, bool firstPlay, string extraKey)
    {
        // The arguments reach the SDK in a different order than Init takes them: extraKey goes
        // third and firstPlay last.
        AppsFlyer.Start(key, secondaryKey, extraKey, firstPlay);
    }

    public void FireIndicator(string id)
    {
        // Indicators and plain events end up identical on this service: both send only the bare id
        // as the event name.
        AppsFlyer.TrackEvent(id);
    }

    public void SetBirthYear(int year)
    {
        AppsFlyer.SetUserData("birthYear", year);
    }

    public void SetGender(bool isMale)
    {
        AppsFlyer.SetUserData("gender", isMale ? "male" : "female");
    }

    public void SetCurrencyCode(string currencyCode)
    {
        AppsFlyer.SetUserData("currencyCode", currencyCode);
    }

    public void AddUserId(string id)
    {
        AppsFlyer.SetUserData("customerUserId", id);
    }

    public void FireEvent(string id)
    {
        AppsFlyer.TrackEvent(id);
    }

    public void FireEvent(string id, float value)
    {
        // The float, string and int value overloads all use the single key "value", e.g.
        // FireDiscreteEvent("Coins", 5) sends event "Coins" with value 5.
        AppsFlyer.TrackEvent(id, "value", value);
    }

    public void FireEvent(string id, string value)
    {
        AppsFlyer.TrackEvent(id, "value", value);
    }

    public void FireDiscreteEvent(string id, int value)
    {
        AppsFlyer.TrackEvent(id, "value", value);
    }

    public void FireLevelComplete(int level, int score)
    {
        // Keys and values alternate, so the level comes first and then the score under its own
        // key.
        AppsFlyer.TrackEvent("LevelComplete", "level", level, "score", score);
    }

    public void FireLevelFailed(int level)
    {
        AppsFlyer.TrackEvent("LevelFailed", "level", level);
    }

    public void FireLevelStart(int level)
    {
        AppsFlyer.TrackEvent("LevelStart", "level", level);
    }

    public void FireLevelReplayed(int level, int score)
    {
        AppsFlyer.TrackEvent("LevelReplayed", "level", level, "score", score);
    }

    public void FireTuteStepComplete(int step)
    {
        AppsFlyer.TrackEvent("TutorialStepComplete", "step", step);
    }

    public void FireTuteStepStart(int step)
    {
        AppsFlyer.TrackEvent("TutorialStepStart", "step", step);
    }

    public void FireTutorialComplete(bool success)
    {
        AppsFlyer.TrackEvent("TutorialComplete", "success", success);
    }

    public void FirePurchaseEvent(string product, string currencyCode, string receipt, string signature, string cost, string source, bool valid)
    {
        // Cost travels as the string it was given, under the key "revenue", next to the receipt,
        // the signature and the valid flag.
        AppsFlyer.TrackEvent("Purchase", "product", product, "currency", currencyCode, "revenue", cost, "receipt", receipt, "signature", signature, "source", source, "valid", valid);
    }

    public void FireSpentCurrency(string type, int amount, string product, string productType)
    {
        AppsFlyer.TrackEvent("SpentCurrency", "currency", type, "amount", amount, "product", product, "type", productType);
    }

    public void FireReceivedCurrency(string type, int amount, string product, string productType)
    {
        // Spent and received currency use the same key layout and differ only in the event name.
        AppsFlyer.TrackEvent("ReceivedCurrency", "currency", type, "amount", amount, "product", product, "type", productType);
    }

    public void FireAchievementUnlocked(string id)
    {
        AppsFlyer.TrackEvent("AchievementUnlocked", "id", id);
    }

    public void FireSocialLogin(string network, string source)
    {
        AppsFlyer.TrackEvent("Login", "network", network, "source", source);
    }

    public void FireSocialRequest(string shareId, string source)
    {
        AppsFlyer.TrackEvent("Share", "id", shareId, "source", source);
    }

    public void FireSocialInvite(string source)
    {
        AppsFlyer.TrackEvent("Invite", "source", source);
    }

    public void FireOpenedFromPush(string pushId)
    {
        AppsFlyer.TrackEvent("OpenedFromPush", "push", pushId);
    }
}
