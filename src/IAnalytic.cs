/// <summary>An analytics service that AnalyticsMediator sends every event to.</summary>
public interface IAnalytic
{
    void FireIndicator(string id);
    void SetBirthYear(int year);
    void SetGender(bool isMale);
    void SetCurrencyCode(string currencyCode);
    void AddUserId(string id);
    void FireEvent(string id);
    /// <summary>
    /// One event id can carry no value, a float or a string; FireDiscreteEvent carries an int.
    /// </summary>
    void FireEvent(string id, float value);
    void FireEvent(string id, string value);
    void FireDiscreteEvent(string id, int value);
    void FireLevelComplete(int level, int score);
    void FireLevelFailed(int level);
    void FireLevelStart(int level);
    void FireLevelReplayed(int level, int score);
    void FireTuteStepComplete(int step);
    void FireTuteStepStart(int step);
    void FireTutorialComplete(bool success);
    /// <summary>
    /// Cost comes as a string; valid is passed along with the receipt and the signature.
    /// </summary>
    void FirePurchaseEvent(string product, string currencyCode, string receipt, string signature, string cost, string source, bool valid);
    /// <summary>
    /// Spent and received currency take the same arguments: the currency type, the amount, and the
    /// product with its type.
    /// </summary>
    void FireSpentCurrency(string type, int amount, string product, string productType);
    void FireReceivedCurrency(string type, int amount, string product, string productType);
    void FireAchievementUnlocked(string id);
    void FireSocialLogin(string network, string source);
    void FireSocialRequest(string shareId, string source);
    void FireSocialInvite(string source);
    void FireOpenedFromPush(string pushId);
}
