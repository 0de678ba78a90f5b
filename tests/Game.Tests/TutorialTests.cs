/*
 * Drives tutorial tips through the real game start, map, restaurant and match states. Each test
 * checks which numbered tip is on screen, when a set's name is added to
 * TutorialMediator.CheckPointsCleared, and that set rewards and booster unlocks are given once. A
 * tip counts as shown when the engine's scene description contains its localized text. Progress is
 * set up beforehand by completing levels and adding set names directly, before StartGame.
 */
using System.Collections.Generic;
using Facebook;
using LANTAVAN.Localization;
using LANTAVAN.Server;
using Mediators;
using Mediators.Tutorial;
using Purchasing;
using UnityEngine;
using UserInterface;
using UserInterface.States;
using UserInterface.System;
using Xunit;

public class TutorialTests : TestWorld
{
    const string Tip = "Popups/TipPopup(Clone)";

    /// <summary>
    /// Looks for the localized text of key "tip" plus the number, so Shows(12) looks for the text
    /// of "tip12".
    /// </summary>
    static bool Shows(int tip)
    {
        return Engine.Describe().Contains(LocalizationMediator.Localize("tip" + tip));
    }

    static void ToMap()
    {
        Assert.True(Engine.Tap("Ui_Title(Clone)/Play"));
        Engine.Step();
    }

    /// <summary>
    /// Completes indices 0 to levels-1 with the same arguments, so Complete(3) completes levels 0,
    /// 1 and 2.
    /// </summary>
    static void Complete(int levels)
    {
        for (int i = 0; i < levels; i++) ProgressionMediator.CompleteLevel(i, 1000, 3);
    }

    /// <summary>
    /// Marks sets as cleared without playing them.
    /// </summary>
    static void Clear(params string[] sets)
    {
        TutorialMediator.CheckPointsCleared.AddRange(sets);
    }

    [Fact]
    public void IntroShowsTitleTipThenWelcomeTipOnceAndNeverAgain()
    {
        StartGame();
        // On a first start, tip 40 shows on the title; closing it and going to the map shows tip
        // 0, and tapping that clears "intro".
        Assert.True(Shows(40));
        Assert.True(Engine.Tap(Tip + "/Close"));
        ToMap();
        Assert.True(Shows(0));
        Assert.True(Engine.Tap(Tip + "/Tap"));
        Assert.Contains("intro", TutorialMediator.CheckPointsCleared);

        // Restart keeps the test's folders, so the cleared set persists and neither tip shows
        // again.
        Restart();
        StartGame();
        Assert.False(Shows(40));
        ToMap();
        Assert.False(Shows(0));
    }

    [Fact]
    public void LoggedInPlayerGetsNoTitleTip()
    {
        // With a logged-in player, tip 40 is skipped, but tip 0 still shows on the map.
        FB.LogIn("me", new List<string>());
        StartGame();
        Assert.False(Shows(40));
        ToMap();
        Assert.True(Shows(0));
    }

    [Fact]
    public void LinearSetsGoOneAtATime()
    {
        // Three levels are done but no set is cleared, so the Landing check does not jump ahead to
        // tip 12.
        Complete(3);
        TutorialMediator.CheckForStep(GamePosition.Landing);
        Assert.False(Shows(12));
    }

    [Fact]
    public void RestaurantSetRunsOnMapAndInRestaurantThenBuysTheTable()
    {
        Clear("intro", "level1", "level 2", "level3");
        Complete(3);
        // The 100 coins credited here are spent on the table at the end, leaving a balance of 0.
        Bank.CreditCurrency(Currency.Standard, 100);
        StartGame();
        ToMap();
        Assert.True(Shows(12));
        Assert.True(Engine.Tap("Ui_Landing(Clone)/Navbar/Restaurant"));
        Engine.Step();
        // Tip 12 shows on the map and is gone once the restaurant opens.
        Assert.False(Shows(12));
        // Each entry holds a tip number and the button that moves it on: "25 Tap" expects tip 25
        // and then taps its Tap button.
        foreach (var step in new[] { "13 Tap", "14 Close", "15 Close", "25 Tap", "16 Close", "17 Tap" })
        {
            string[] tip = step.Split(' ');
            Assert.True(Shows(int.Parse(tip[0])), step);
            Assert.True(Engine.Tap(Tip + "/" + tip[1]), step);
            Engine.Step();
        }
        Assert.Contains("restaurant", TutorialMediator.CheckPointsCleared);
        Assert.Equal("hb.r.tbl.fr.t1", RestaurantStateAssistant.Load().Tables.Id);
        Assert.Equal(0, Bank.Amount(Currency.Standard));
    }

    [Fact]
    public void SetRewardsAreGivenOnce()
    {
        Clear("intro");
        StartGame();
        // Level 0 is played twice, yet the set's reward is credited only once, so the balance is
        // 100.
        for (int play = 0; play < 2; play++)
        {
            StateMachine.LoadNewState(new MatchState(0));
            TipPopup.MatchMade();
            TutorialMediator.CheckForStep(GamePosition.InGame);
            TipPopup.MatchMade();
            TutorialMediator.CheckForStep(GamePosition.InGame);
            Engine.Tap(Tip + "/Tap");
        }
        Assert.Equal(100, Bank.Amount(Currency.Standard));

        // Clearing the sets through level5 and completing five levels lets the spatula set run at
        // level index 5. Two plays still leave exactly 3 spatula boosters.
        Clear("level 2", "level3", "restaurant", "level4", "level5");
        Complete(5);
        for (int play = 0; play < 2; play++)
        {
            StateMachine.LoadNewState(new MatchState(5));
            Engine.Tap(Tip + "/Tap");
            TipPopup.MatchMade();
            TutorialMediator.CheckForStep(GamePosition.PostGame);
        }
        Assert.Contains("spatula", TutorialMediator.CheckPointsCleared);
        Assert.Equal(3, GameStateAssistant.State.Boosters[(int)BoosterType.Spatula]);

        // The next set's unlock popup describes its booster.
        Assert.True(Engine.Tap("Popups/BoosterUnlockedPopup(Clone)/Close"));
        // Reaching level index 7 post-game raises the next unlock popup, whose description starts
        // with "Firework:".
        Complete(7);
        StateMachine.LoadNewState(new MatchState(7));
        TutorialMediator.CheckForStep(GamePosition.PostGame);
        Assert.StartsWith("Firework:", Engine.Find("Popups/BoosterUnlockedPopup(Clone)/Description").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Theory]
    [InlineData("spatula", 0, "boosterSpatulaDesc")]
    [InlineData("spatula swap", 0, "boosterSwapDesc")]
    [InlineData("spatula swap airdrop blowtorch", 41, null)]
    public void BoosterTipShowsFromItsCheckpointToTheNextBoosters(string cleared, int levels, string tip)
    {
        Clear(cleared.Split(' '));
        Clear("intro");
        Complete(levels);
        StartGame();
        StateMachine.LoadNewState(new MatchState(levels));
        GameObject shown = Engine.Find("Ui_Game(Clone)/BoosterTip");
        Assert.Equal(tip == null ? null : LocalizationMediator.Localize(tip), shown == null ? null : shown.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void TipSetsGameControlAndClosesOnItsTrigger()
    {
        int closed = 0;
        Clear("intro");
        StartGame();
        // This tip locks game control until its Tap button is pressed.
        PopupMachine.Spawn(new TipPopup(3, CloseTrigger.NextTap, true, false, () => closed++));
        Assert.True(ControlAssistant.LockGameControl);
        Assert.True(Engine.Tap(Tip + "/Tap"));
        Assert.False(ControlAssistant.LockGameControl);
        // A ShortDelay tip has not closed after 2 seconds but has closed by 3.5 seconds.
        PopupMachine.Spawn(new TipPopup(32, CloseTrigger.ShortDelay, () => closed++));
        Engine.Run(2f);
        Assert.Equal(1, closed);
        Engine.Run(1.5f);
        Assert.Equal(2, closed);
        // A StateChange tip closes as soon as a new state loads.
        PopupMachine.Spawn(new TipPopup(28, CloseTrigger.StateChange, () => closed++));
        StateMachine.LoadNewState(new TitleState());
        Assert.Equal(3, closed);
    }
}
