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
    static void StartGame()
    {
        new GameObject("Host").AddComponent<GameStart>();
        Engine.Step(2);
    }

    static string TextAt(GameObject view, string path)
    {
        return view.transform.Find(path).GetComponent<Text>().text;
    }

    [Fact(Skip = "waits on assets, server")]
    public void StartShowsTheTitleScreen()
    {
        StartGame();

        Assert.IsType<TitleState>(StateMachine.State);
        Assert.NotNull(Engine.Find("Ui_Title(Clone)/Play"));
        Assert.NotNull(Engine.Find("Services"));
        Assert.False(UserInterface.Overlays.CurrencyBar.Instance.IsShown());
    }

    [Fact]
    public void PopupsWaitTheirTurnUnlessConcurrent()
    {
        StartGame();
        bool rejected = false;
        var first = new GenericPopup("First", "one").AddButton("No", ButtonStyle.Reject, () => rejected = true);
        var second = new GenericPopup("Second", "two");
        var concurrent = new GenericPopup("Third", "three").HideCloseButton();

        PopupMachine.Spawn(first);
        PopupMachine.Spawn(second);
        PopupMachine.Spawn(concurrent, true);
        Engine.Step();

        Assert.Equal("First", TextAt(first.View, "Title"));
        Assert.Null(second.View);
        Assert.False(concurrent.View.transform.Find("Close").gameObject.activeSelf);

        first.View.transform.Find("Buttons/No").GetComponent<Button>().onClick.Invoke();
        Engine.Step();
        Assert.True(rejected);
        Assert.Null(first.View);
        Assert.Null(second.View);

        concurrent.Close();
        Assert.Equal("two", TextAt(second.View, "Message"));
        second.Close();
        Assert.False(PopupMachine.IsPopupActive);
    }

    [Fact]
    public void StartLevelPopupShowsTheLevelAndPlaysIt()
    {
        StartGame();
        var popup = new StartLevelPopup(8);
        PopupMachine.Spawn(popup);
        Engine.Step();

        LevelProfile profile = MatchMediator.GetLevelPrefab(8).profile;
        Assert.Equal("Level 9", TextAt(popup.View, "Level"));
        Assert.Equal(profile.thirdStarScore.ToString(), TextAt(popup.View, "Star3"));

        Assert.True(Engine.Tap("Popups/StartLevelPopup(Clone)/Play"));
        Engine.Step();
        Assert.Equal(8, Assert.IsType<MatchState>(StateMachine.State).LevelIndex);
        Assert.False(PopupMachine.IsPopupActive);
    }

    [Fact(Skip = "waits on restaurant")]
    public void DailyPopupOnceADayCreditsCoinsOnCollect()
    {
        StartGame();
        int coins = Purchasing.Bank.Amount(Purchasing.Currency.Standard);

        Popup daily = DailyPopupVendor.GetDailyPopup();
        Assert.Null(DailyPopupVendor.GetDailyPopup());
        PopupMachine.Spawn(daily);
        Assert.True(Engine.Tap("Popups/RewardPopup(Clone)/Collect"));

        Assert.Equal(coins + DailyPopupVendor.DailyCoins, Purchasing.Bank.Amount(Purchasing.Currency.Standard));
    }

    [Fact]
    public void RateRequestOnlyWhenForcedAndNeverOnceRated()
    {
        StartGame();
        RateRequestPopup.CheckRatePopup(false);
        Assert.False(PopupMachine.IsPopupActive);

        RateRequestPopup.CheckRatePopup(true);
        Assert.True(Engine.Tap("Popups/GenericPopup(Clone)/Buttons/Rate"));
        Engine.Step();
        RateRequestPopup.CheckRatePopup(true);
        Assert.False(PopupMachine.IsPopupActive);
    }
}
