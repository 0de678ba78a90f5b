/*
 * Tests call AnalyticsMediator's static Init and Fire methods and check the text lines gathered in
 * AppsFlyer.Sent and GameAnalytics.Sent. Some tests call Restart between two runs, and the asserts
 * after it show which state outlives it: the first-play flag, the once-per-install retry event and
 * a fiat receipt saved through WalletAssistant. The last test runs a whole demo screen through
 * Program.Main with timed taps, then calls PurchaseValidater directly.
 */
using System.IO;
using System.Linq;
using AppsFlyerSDK;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class AnalyticsTests : TestWorld
{
    /// <summary>
    /// An event counts only if both lists hold it; the GameAnalytics form adds a "Design " prefix
    /// and, for indicators, an "Indicator:" category, as the callers pass it.
    /// </summary>
    static bool Both(string appsFlyer, string gameAnalytics)
    {
        return AppsFlyer.Sent.Contains(appsFlyer) && GameAnalytics.Sent.Contains(gameAnalytics);
    }

    [Fact]
    public void FirstInitSendsFirstPlayOnceAndSavesObfuscatedState()
    {
        AnalyticsMediator.Init();
        Assert.True(Both("General:OpenedApp", "Design General:OpenedApp"));
        Assert.True(Both("FirstPlay", "Design Indicator:FirstPlay"));
        Assert.Contains("Initialize   firstPlay=True", GameAnalytics.Sent);
        // The state file under persistentDataPath must exist after the first Init, and its text
        // must not contain "firstRun".
        string saved = Path.Combine(Application.persistentDataPath, "AnalyticStorage");
        Assert.True(File.Exists(saved));
        Assert.DoesNotContain("firstRun", File.ReadAllText(saved));

        // On the second run OpenedApp is sent again, FirstPlay is not, and GameAnalytics is
        // initialised with firstPlay=False.
        Restart();
        AnalyticsMediator.Init();
        Assert.True(Both("General:OpenedApp", "Design General:OpenedApp"));
        Assert.False(AppsFlyer.Sent.Contains("FirstPlay") || GameAnalytics.Sent.Contains("Design Indicator:FirstPlay"));
        Assert.Contains("Initialize   firstPlay=False", GameAnalytics.Sent);
    }

    [Fact]
    public void RetryAfterFailingSendsRetriedPuzzleOncePerInstall()
    {
        AnalyticsMediator.Init();
        // Trace: completing 4, failing 5 and 3, then completing 3 sends no RetriedPuzzle;
        // completing 5 after its failure sends one, and completing 5 again adds none.
        AnalyticsMediator.FireLevelComplete(4, 100);
        AnalyticsMediator.FireLevelFailed(5);
        AnalyticsMediator.FireLevelFailed(3);
        AnalyticsMediator.FireLevelComplete(3, 100);
        Assert.DoesNotContain("RetriedPuzzle", AppsFlyer.Sent);
        AnalyticsMediator.FireLevelComplete(5, 200);
        Assert.True(Both("RetriedPuzzle", "Design Indicator:RetriedPuzzle"));
        AnalyticsMediator.FireLevelComplete(5, 300);
        Assert.Single(AppsFlyer.Sent, "RetriedPuzzle");

        // After Restart, a fail-then-complete on level 2 still sends nothing, so the event is not
        // sent again in a later run.
        Restart();
        AnalyticsMediator.Init();
        AnalyticsMediator.FireLevelFailed(2);
        AnalyticsMediator.FireLevelComplete(2, 100);
        Assert.DoesNotContain("RetriedPuzzle", AppsFlyer.Sent);
    }

    [Fact]
    public void FirstCurrencyCodeWinsAndPurchasesCarryIt()
    {
        AnalyticsMediator.Init();
        // The empty code does not fix the currency: AUD, the first non-empty code, wins, and the
        // later USD is never sent.
        AnalyticsMediator.SetCurrencyCode("");
        AnalyticsMediator.SetCurrencyCode("AUD");
        AnalyticsMediator.SetCurrencyCode("USD");
        Assert.True(Both("currencyCode=AUD", "currencyCode=AUD"));
        Assert.DoesNotContain("currencyCode=USD", AppsFlyer.Sent);

        // Both purchases pass EUR, yet the GameAnalytics line carries AUD; the false flag on the
        // second gives "invalid". FirstPurchase is sent once, for product1, together with a
        // "FirstPurchase:Level 0" design event.
        AnalyticsMediator.FirePurchaseEvent("hb.test.product1", "EUR", "rec", "sig", "12.34", "Store", true);
        AnalyticsMediator.FirePurchaseEvent("hb.test.product2", "EUR", "rec", "sig", "5.99", "Offer", false);
        Assert.Contains("Business Offer:hb.test.product2 AUD 5.99 rec sig invalid", GameAnalytics.Sent);
        Assert.Single(AppsFlyer.Sent, "FirstPurchase");
        Assert.Single(GameAnalytics.Sent, "Design Purchase:FirstPurchase:hb.test.product1");
        Assert.Contains("Design Purchase:FirstPurchase:Level 0", GameAnalytics.Sent);
        Assert.DoesNotContain(GameAnalytics.Sent, l => l.Contains("FirstPurchase:hb.test.product2"));
    }

    [Fact]
    public void SocialLevelOnlyRises()
    {
        AnalyticsMediator.Init();
        // Two social calls set dimension01 only once, to MessageUser; the invite then raises it to
        // InviteUser.
        AnalyticsMediator.FireSocialRequest("RestaurantScreenShot", "Restaurant");
        AnalyticsMediator.FireSocialLogin("Facebook", "options");
        Assert.Equal(new[] { "dimension01=MessageUser" }, GameAnalytics.Sent.Where(l => l.StartsWith("dimension01")));
        AnalyticsMediator.FireSocialInvite("Life Popup");
        Assert.Equal("dimension01=InviteUser", GameAnalytics.Sent.Last(l => l.StartsWith("dimension01")));
    }

    [Fact]
    public void PremiumSpendAddsTheByLevelEvent()
    {
        AnalyticsMediator.Init();
        // Spending Standard adds no ByLevel event; spending Premium adds
        // "Purchase:ByLevel:Premium" with value 0 to both SDKs.
        AnalyticsMediator.FireSpentCurrency("Standard", 20, "hb.test.restItem.100", "Purchase");
        Assert.DoesNotContain(AppsFlyer.Sent, l => l.StartsWith("Purchase:ByLevel"));
        AnalyticsMediator.FireSpentCurrency("Premium", 100, "hb.test.booster.100", "Purchase");
        Assert.Contains("SpentCurrency currency=Premium amount=100 product=hb.test.booster.100 type=Purchase", AppsFlyer.Sent);
        Assert.True(Both("Purchase:ByLevel:Premium value=0", "Design Purchase:ByLevel:Premium 0"));
    }

    [Fact]
    public void PremiumBoughtThroughIapMovesThePurchasedTotal()
    {
        // A pack bought in an earlier run: the start sends its diamonds and the patron level.
        LANTAVAN.Server.WalletAssistant.FiatReceipts.Add("store:hb.c.prem.1:receipt");
        LANTAVAN.Server.WalletAssistant.Save();
        Restart();
        StartGame();
        Assert.Contains("dimension03=" + PatronQueue.Level, GameAnalytics.Sent);
        // The list of dimension02 lines is compared whole: the 50 from a Reward adds no line, and
        // the 120 from IAP raises the value from 100 to 220.
        AnalyticsMediator.FireReceivcedCurrency("Premium", 50, string.Empty, "Reward");
        AnalyticsMediator.FireReceivcedCurrency("Premium", 120, "hb.diamonds.120", "IAP");
        Assert.Equal(new[] { "dimension02=100", "dimension02=220" }, GameAnalytics.Sent.Where(l => l.StartsWith("dimension02")));
        Assert.Contains("Resource Source:Premium:IAP:hb.diamonds.120 120", GameAnalytics.Sent);
    }

    [Fact]
    public void DemoScreenInitialisesValidatesAndReadsTheDeepLink()
    {
        // Each --tap gives a button label and, after @, a time within the one-second run.
        Program.Main(new[] { "--component", "AppsFlyerDemo", "--url", "app://open?message=Hello%20world", "--seconds", "1",
            "--tap", "Init Services@0.2", "--tap", "Validate Receipt@0.4", "--tap", "heck Deeplink@0.6" });
        Assert.Contains("GUI label: 0/12", Engine.Describe());
        Assert.Contains(AppsFlyer.Sent, l => l.StartsWith("Start YOUR_APPSFLYER_DEV_KEY ") && l.EndsWith(" YOUR_GOOGLE_API_KEY firstLaunch=True"));
        Assert.Contains("Invalid error: ", Engine.LogLines);
        // "Hello world" is the URL's message parameter with %20 decoded to a space.
        Assert.Contains("Hello world", Engine.LogLines);

        var answers = new System.Collections.Generic.List<PurchaseIntegrity>();
        // With Valid set the answer is Valid; once Error is also set, the answer is Unverified
        // even though Valid is still true.
        ReceiptValidation.ReceiptValidator.Valid = true;
        PurchaseValidater.ValidatePurchase("p", "AUD", "r", "s", "0.99", (result, error) => answers.Add(result));
        ReceiptValidation.ReceiptValidator.Error = "offline";
        PurchaseValidater.ValidatePurchase("p", "AUD", "r", "s", "0.99", (result, error) => answers.Add(result));
        Assert.Equal(new[] { PurchaseIntegrity.Valid, PurchaseIntegrity.Unverified }, answers);
    }
}
