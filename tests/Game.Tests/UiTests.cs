/*
 * Drives the user interface by tapping named scene objects and reading their Text. It covers the
 * title and map screens, the navbar buttons and their popups, the message badge, the patron bar,
 * the popup queue, and the level start, daily reward and rate request popups. Most tests mark
 * every tutorial set cleared first so no tip gets in the way. OpenMap goes from start to
 * LandingState and taps Collect on the daily reward without asserting it, because that popup
 * appears only once a day.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UserInterface;
using UserInterface.Popups;
using UserInterface.States;
using UserInterface.System;
using Xunit;

public class UiTests : TestWorld
{
    static void OpenMap()
    {
        PastTutorials();
        StartGame();
        Assert.True(Engine.Tap("Ui_Title(Clone)/Play"));
        Engine.Run(1f);
        Assert.IsType<LandingState>(StateMachine.State);
        Engine.Tap("Popups/RewardPopup(Clone)/Collect");
    }

    /// <summary>
    /// Hides the base SignUp: it signs up "player" with the given unread messages as the current
    /// user, then steps a frame.
    /// </summary>
    static void SignUp(params string[] unread)
    {
        SignUp(new LANTAVAN.Server.Core.LocalData.User
        {
            Username = "player",
            Messages = new LANTAVAN.Server.Core.LocalData.Messages { Unread = unread.ToList() }
        });
        Engine.Step();
    }

    /// <summary>
    /// The path is relative to the given view, so "Title" means that view's own Title child.
    /// </summary>
    static string TextAt(GameObject view, string path)
    {
        return view.transform.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void StartShowsTheTitleScreen()
    {
        PastTutorials();
        StartGame();

        Assert.IsType<TitleState>(StateMachine.State);
        Assert.NotNull(Engine.Find("Ui_Title(Clone)/Play"));
        // Starting the game also creates the Services object, and the currency bar stays hidden on
        // the title.
        Assert.NotNull(Engine.Find("Services"));
        Assert.False(UserInterface.Overlays.CurrencyBar.Instance.IsShown());
    }

    [Fact]
    public void MapButtonsOpenOptionsTestAndDebugPopupsAndBackGoesToTitle()
    {
        OpenMap();

        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Options"));
        Assert.NotNull(Engine.Find("Popups/OptionsPopup(Clone)/Sound"));
        Assert.True(Engine.Tap("Popups/OptionsPopup(Clone)/Close"));

        // Test opens a question popup; answering "Yea Okay" leads to a second popup titled Debug.
        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Test"));
        Assert.NotNull(Engine.Find("Popups/GenericPopup(Clone)/Buttons/Nooooo"));
        Assert.True(Engine.Tap("Popups/GenericPopup(Clone)/Buttons/Yea Okay"));
        Engine.Step();
        Assert.Equal("Debug", TextAt(Engine.Find("Popups/GenericPopup(Clone)"), "Title"));

        // Escape goes back to the title over two frames and leaves no popup active.
        Assert.True(Engine.Tap("Escape"));
        Engine.Step(2);
        Assert.IsType<TitleState>(StateMachine.State);
        Assert.NotNull(Engine.Find("Ui_Title(Clone)"));
        Assert.False(PopupMachine.IsPopupActive);
    }

    [Fact]
    public void MessageBadgeCountsUnreadAndOpeningMarksThemRead()
    {
        SignUp("Welcome!", "Your friend beat level 3");
        // Unseen events are set, yet the badge shows the unread count, 2, instead of "!".
        MessageButton.UnseenEvents = true;
        OpenMap();

        GameObject counter = Engine.Find("Ui_Landing(Clone)/Navbar/Messages/Counter");
        Assert.Equal("2", TextAt(counter, "Text"));

        // Opening the messages clears UnseenEvents; closing them hides the counter and brings
        // UnreadMessages to 0.
        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Messages"));
        Assert.Equal("Welcome!", TextAt(Engine.Find("Popups/MessagesPopup(Clone)"), "List/Message0/Text"));
        Assert.False(MessageButton.UnseenEvents);
        Assert.True(Engine.Tap("Popups/MessagesPopup(Clone)/Close"));
        Assert.False(counter.activeSelf);
        Assert.Equal(0, Mediators.MessageMediator.UnreadMessages);
    }

    [Fact]
    public void MessageBadgeShowsBangForUnseenEventsAndNothingWithout()
    {
        SignUp();
        MessageButton.UnseenEvents = true;
        OpenMap();
        // With no unread messages but unseen events, the badge shows "!"; with neither, there is
        // no counter at all.
        Assert.Equal("!", TextAt(Engine.Find("Ui_Landing(Clone)/Navbar/Messages/Counter"), "Text"));

        MessageButton.UnseenEvents = false;
        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Back"));
        OpenMap();
        Assert.Null(Engine.Find("Ui_Landing(Clone)/Navbar/Messages/Counter"));
    }

    [Fact]
    public void PatronBarShowsLevelFillAndVisitingCelebrity()
    {
        OpenMap();
        // The default restaurant is level 1 with no visiting celebrity.
        Assert.Equal("Level 1", TextAt(Engine.Find("Ui_Landing(Clone)/Navbar/PatronBar"), "Amount"));
        Assert.Null(Engine.Find("Ui_Landing(Clone)/Navbar/PatronBar/Celeb"));

        var restaurant = LANTAVAN.Server.RestaurantStateAssistant.Load();
        restaurant.Theme = Purchasing.ProductList.GetProduct<RestaurantProduct>("hb.r.thm.t1");
        restaurant.Floor = Purchasing.ProductList.GetProduct<RestaurantProduct>("hb.r.flr.t1");
        restaurant.Lights = Purchasing.ProductList.GetProduct<RestaurantProduct>("hb.r.lgt.t1");
        restaurant.Windows = Purchasing.ProductList.GetProduct<RestaurantProduct>("hb.r.wnd.t1");
        LANTAVAN.Server.RestaurantStateAssistant.Save(restaurant); // worth 1500 + 300 + 250 + 200
        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Back"));
        OpenMap();

        GameObject bar = Engine.Find("Ui_Landing(Clone)/Navbar/PatronBar");
        // After saving the four items, 2250 by the comment's figures, the bar reads level 5, half
        // filled (checked to 3 decimal places), and celebrity 0 is visiting.
        Assert.Equal("Level 5", TextAt(bar, "Amount"));
        Assert.Equal(0.5f, ((RectTransform)bar.transform.Find("Fill")).anchorMax.x, 3);
        Assert.Equal(0, Mediators.CelebrityHandler.VisitingCelebrity.chosenCelebrity.id);
        Assert.NotNull(Engine.Find("Ui_Landing(Clone)/Navbar/PatronBar/Celeb"));
    }

    [Fact]
    public void PopupsWaitTheirTurnUnlessConcurrent()
    {
        PastTutorials();
        StartGame();
        bool rejected = false;
        var first = new GenericPopup("First", "one").AddButton("No", ButtonStyle.Reject, () => rejected = true);
        var second = new GenericPopup("Second", "two");
        var concurrent = new GenericPopup("Third", "three").HideCloseButton();

        // The first popup shows and the second waits with no view, while the concurrent one shows
        // at once with its Close hidden.
        PopupMachine.Spawn(first);
        PopupMachine.Spawn(second);
        PopupMachine.Spawn(concurrent, true);
        Engine.Step();

        Assert.Equal("First", TextAt(first.View, "Title"));
        Assert.Null(second.View);
        Assert.False(concurrent.View.transform.Find("Close").gameObject.activeSelf);

        // The No button runs its callback and closes the first popup, but the second still waits
        // while the concurrent one is open.
        first.View.transform.Find("Buttons/No").GetComponent<Button>().onClick.Invoke();
        Engine.Step();
        Assert.True(rejected);
        Assert.Null(first.View);
        Assert.Null(second.View);

        // Closing the concurrent popup lets the second show.
        concurrent.Close();
        Assert.Equal("two", TextAt(second.View, "Message"));
        // A popup queued behind the second and closed before its turn never gets a view.
        var dropped = new GenericPopup("Fourth", "four");
        PopupMachine.Spawn(dropped);
        dropped.Close();
        second.Close();
        Assert.Null(dropped.View);
        Assert.False(PopupMachine.IsPopupActive);
    }

    [Fact]
    public void StartLevelPopupShowsTheLevelAndPlaysIt()
    {
        PastTutorials();
        StartGame();
        // Index 8 is shown as "Level 9", and Star3 shows that level's third-star score.
        var popup = new StartLevelPopup(8);
        PopupMachine.Spawn(popup);
        Engine.Step();

        LevelProfile profile = MatchMediator.GetLevelPrefab(8).profile;
        Assert.Equal("Level 9", TextAt(popup.View, "Level"));
        Assert.Equal(profile.thirdStarScore.ToString(), TextAt(popup.View, "Star3"));

        // Play loads a MatchState for index 8 and closes the popup.
        Assert.True(Engine.Tap("Popups/StartLevelPopup(Clone)/Play"));
        Engine.Step();
        Assert.Equal(8, Assert.IsType<MatchState>(StateMachine.State).LevelIndex);
        Assert.False(PopupMachine.IsPopupActive);
    }

    [Fact]
    public void DailyPopupOnceADayCreditsCoinsOnCollect()
    {
        PastTutorials();
        StartGame();
        int coins = Purchasing.Bank.Amount(Purchasing.Currency.Standard);
        Assert.True(Engine.Tap("Ui_Title(Clone)/Play"));
        Engine.Step();
        // The first Play of the session shows the daily reward, and Collect credits DailyCoins;
        // the second Play shows no popup.
        Assert.Equal("x" + DailyPopupVendor.DailyCoins, TextAt(Engine.Find("Popups/RewardPopup(Clone)"), "Amount"));
        Assert.True(Engine.Tap("Popups/RewardPopup(Clone)/Collect"));
        Assert.Equal(coins + DailyPopupVendor.DailyCoins, Purchasing.Bank.Amount(Purchasing.Currency.Standard));

        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Back"));
        Assert.True(Engine.Tap("Ui_Title(Clone)/Play"));
        Engine.Step();
        Assert.False(PopupMachine.IsPopupActive);
    }

    [Fact]
    public void RateRequestOnlyWhenForcedAndNeverOnceRated()
    {
        PastTutorials();
        StartGame();
        // Without forcing, no rate request appears. Once the player taps Rate, even a forced check
        // shows nothing.
        RateRequestPopup.CheckRatePopup(false);
        Assert.False(PopupMachine.IsPopupActive);

        RateRequestPopup.CheckRatePopup(true);
        Assert.True(Engine.Tap("Popups/GenericPopup(Clone)/Buttons/Rate"));
        Engine.Step();
        RateRequestPopup.CheckRatePopup(true);
        Assert.False(PopupMachine.IsPopupActive);
    }
}
