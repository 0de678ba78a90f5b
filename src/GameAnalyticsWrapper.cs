/*
 * Maps IAnalytic calls onto the four GameAnalytics event kinds. Level start, fail and complete go
 * through Progression; purchases become Business events and currency flows become Resource events.
 * Everything else goes through Design. Event ids are built by joining parts with colons, and
 * values travel as a params array that stays empty when there is none. On top of the interface,
 * three setters fill the custom dimensions.
 */
using GameAnalyticsSDK;

/// <summary>Sends the game's events to GameAnalytics as design, progression, business and resource
/// events, and keeps its three custom dimensions (social level, purchased premium, patron level).</summary>
public class GameAnalyticsWrapper : IAnalytic
{
    public void Init(string key, string secondaryKey, bool firstPlay, string extraKey)
    {
        GameAnalytics.Initialize(key, secondaryKey, firstPlay);
    }

    public void SetCustomDimension1(string value)
    {
        GameAnalytics.Set("dimension01", value);
    }

    public void SetCustomDimension2(int value)
    {
        GameAnalytics.Set("dimension02", value);
    }

    public void SetCustomDimension3(int value)
    {
        GameAnalytics.Set("dimension03", value);
    }

    public void FireIndicator(string id)
    {
        // The "Indicator:" prefix keeps indicator ids apart from plain FireEvent ids.
        Design("Indicator:" + id);
    }

    public void SetBirthYear(int year)
    {
        GameAnalytics.Set("birthYear", year);
    }

    public void SetGender(bool isMale)
    {
        GameAnalytics.Set("gender", isMale ? "male" : "female");
    }

    public void SetCurrencyCode(string currencyCode)
    {
        GameAnalytics.Set("currencyCode", currencyCode);
    }

    public void AddUserId(string id)
    {
        GameAnalytics.Set("userId", id);
    }

    public void FireEvent(string id)
    {
        Design(id);
    }

    public void FireEvent(string id, float value)
    {
        Design(id, value);
    }

    public void FireEvent(string id, string value)
    {
        Design(id + ":" + value);
    }

    public void FireDiscreteEvent(string id, int value)
    {
        // The value is joined into the id instead of being sent as a value, e.g.
        // FireDiscreteEvent("Boosters", 3) gives the design id "Boosters:3".
        Design(id + ":" + value);
    }

    public void FireLevelComplete(int level, int score)
    {
        // For level 7 with score 900 this sends the id "Complete:Level7" with 900 as its value.
        Progression("Complete", level, score);
    }

    public void FireLevelFailed(int level)
    {
        Progression("Fail", level);
    }

    public void FireLevelStart(int level)
    {
        Progression("Start", level);
    }

    public void FireLevelReplayed(int level, int score)
    {
        // A replay is recorded as a design event rather than a progression, e.g. level 4 with
        // score 1200 gives "Progression:Replayed:Level4" with value 1200.
        Design("Progression:Replayed:Level" + level, score);
    }

    public void FireTuteStepComplete(int step)
    {
        Design("Tutorial:StepComplete:" + step);
    }

    public void FireTuteStepStart(int step)
    {
        Design("Tutorial:StepStart:" + step);
    }

    public void FireTutorialComplete(bool success)
    {
        // bool.ToString gives "True" or "False", so this sends ids like "Tutorial:Complete:True".
        Design("Tutorial:Complete:" + success);
    }

    public void FirePurchaseEvent(string product, string currencyCode, string receipt, string signature, string cost, string source, bool valid)
    {
        // The id is source and product joined by a colon; cost is passed as the given string, and
        // the valid flag becomes "valid" or "invalid".
        GameAnalytics.AddEvent(EventKind.Business, source + ":" + product, currencyCode, cost, receipt, signature, valid ? "valid" : "invalid");
    }

    public void FireSpentCurrency(string type, int amount, string product, string productType)
    {
        // The "Sink" or "Source" prefix tells the direction, e.g. spending 50 of "Gems" on product
        // "Hammer" of type "Booster" gives "Sink:Gems:Booster:Hammer" with amount 50.
        GameAnalytics.AddEvent(EventKind.Resource, "Sink:" + type + ":" + productType + ":" + product, amount);
    }

    public void FireReceivedCurrency(string type, int amount, string product, string productType)
    {
        GameAnalytics.AddEvent(EventKind.Resource, "Source:" + type + ":" + productType + ":" + product, amount);
    }

    public void FireAchievementUnlocked(string id)
    {
        Design("Achievement:" + id);
    }

    public void FireSocialLogin(string network, string source)
    {
        Design("Social:Login:" + network + ":" + source);
    }

    public void FireSocialRequest(string shareId, string source)
    {
        Design("Social:Request:" + shareId + ":" + source);
    }

    public void FireSocialInvite(string source)
    {
        Design("Social:Invite:" + source);
    }

    public void FireOpenedFromPush(string pushId)
    {
        Design("General:OpenedFromPush:" + pushId);
    }

    static void Design(string id, params object[] value)
    {
        // With no value given, an empty array is passed.
        GameAnalytics.AddEvent(EventKind.Design, id, value);
    }

    static void Progression(string status, int level, params object[] score)
    {
        // The score is optional, so Progression("Fail", 3) sends "Fail:Level3" with an empty
        // array.
        GameAnalytics.AddEvent(EventKind.Progression, status + ":Level" + level, score);
    }
}
