/*
 * Drives the level map: saved progress comes in, and the map's chapter panels, level buttons,
 * animations and related bookkeeping are checked. Save writes a GameState whose star list sets how
 * many levels count as completed. ToMap takes a player past the tutorials from the title screen to
 * the map. Children and Buttons read the panels under the scroll content and the level buttons in
 * each panel's grid. Several tests also check progress rules directly through ProgressionMediator,
 * and they use Restart to show what was persisted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using LANTAVAN.Server;
using LANTAVAN.Utilities;
using Mediators;
using Mediators.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.States;
using UserInterface.System;
using Xunit;
using Local = LANTAVAN.Server.Core.LocalData;

public class MapTests : TestWorld
{
    /// <summary>
    /// The scroll content's children are the chapter panels, with an ending panel after them once
    /// every level is done.
    /// </summary>
    const string Content = "Ui_Landing/Scroll/Content";

    static void Save(params int[] stars)
    {
        // One 1000 score goes with each star entry, so the number of stars passed is the number of
        // completed levels.
        FileIO.WriteToDisk(new Local.GameState { Stars = stars.ToList(), Scores = stars.Select(s => 1000).ToList() }, "GameState");
    }

    /// <summary>A player past the tutorials: the start, the title's tap, the map; the daily popup closed.</summary>
    static void ToMap()
    {
        PastTutorials();
        StartGame();
        Assert.True(Engine.Tap("Ui_Title/Play"));
        // Taps are handled over later frames, so the test steps before it closes popups on the new
        // screen.
        Engine.Step(2);
        PopupMachine.CloseAll();
        Engine.Step(1);
    }

    static List<Transform> Children(string path)
    {
        // Enumerating a Transform yields only its direct children.
        return Engine.Find(path).transform.Cast<Transform>().ToList();
    }

    static List<LevelButton> Buttons(Transform panel)
    {
        // The grid also holds objects without a LevelButton, such as TapHandParent, and the null
        // filter drops them.
        return panel.Find("Grid").Cast<Transform>().Select(t => t.GetComponent<LevelButton>()).Where(b => b != null).ToList();
    }

    [Fact]
    public void MapShowsChaptersLevelsStarsLocksFocusAndColours()
    {
        // 35 completed levels with stars cycling 0,1,2,3, so index 35 is the next playable level.
        // For example, level 6 has 6 % 4 = 2 stars.
        Save(Enumerable.Range(0, 35).Select(i => i % 4).ToArray());
        ToMap();

        List<Transform> panels = Children(Content);
        // 35 levels fill chapter 1 and reach into chapter 2, and each panel holds 30 buttons.
        Assert.Equal(2, panels.Count);
        Assert.Equal("Chapter 2", panels[1].Find("Chapter").GetComponent<Text>().text);
        Assert.NotNull(panels[1].Find("Postcard").GetComponent<Image>().sprite);
        var hard = new Color(0.9f, 0.2f, 0.2f, 1);
        var quest = new Color(0.2f, 0.5f, 1, 1);
        for (int p = 0; p < 2; p++)
        {
            List<LevelButton> buttons = Buttons(panels[p]);
            Assert.Equal(30, buttons.Count);
            foreach (LevelButton b in buttons)
            {
                int i = b.LevelIndex;
                Transform t = b.transform;
                // A button's index is its chapter offset (30 per panel) plus its place in the
                // grid. The second panel's third button is 30 + 2 = 32.
                Assert.Equal(p * 30 + buttons.IndexOf(b), i);
                Assert.Equal((i + 1).ToString(), t.Find("Number").GetComponent<Text>().text);
                // Completed levels show one active stamp per star. The next level and the locked
                // ones show none.
                Assert.Equal(i < 35 ? i % 4 : 0, t.Find("Stamp").Cast<Transform>().Count(s => s.gameObject.activeSelf));
                // Levels up to and including 35 can be tapped; everything after it is locked.
                Assert.Equal(i <= 35, b.GetComponent<Button>().interactable);
                Assert.Equal(i > 35, b.GetComponent<Animator>().GetBool("Locked"));
                Assert.Equal(i == 35, t.Find("LandingPulse(Clone)") != null);
                Color colour = t.Find("Number").GetComponent<Text>().color;
                // Colour priority: quest levels are blue, then hard levels red, then locked levels
                // grey and open ones white.
                if (MatchMediator.IsQuestLevel(i)) Assert.Equal(quest, colour);
                else if (MatchMediator.GetLevelPrefab(i).profile.isHardLevel) Assert.Equal(hard, colour);
                else Assert.Equal(i > 35 ? new Color(0.5f, 0.5f, 0.5f, 1) : new Color(1, 1, 1, 1), colour);
                // The quest marker shows only on quest levels that are not yet completed.
                Assert.Equal(i >= 35 && MatchMediator.IsQuestLevel(i), t.Find("Quest").gameObject.activeSelf);
            }
        }
        TrackPosition hand = Engine.Find(Content + "/LandingPanel/Grid/TapHandParent").GetComponent<TrackPosition>();
        Assert.NotNull(hand.transform.Find("LandingTapTip(Clone)"));
        // The hand's TrackPosition copies the tracked transform's position on the next frame.
        hand.tracking.position = new Vector3(7, 8, 0);
        Engine.Step(1);
        Assert.Equal(new Vector3(7, 8, 0), hand.transform.position);

        // 43 of 90 stars: one star on chapter 1's stamp; chapter 2 is not done and has none.
        Image[] stamps = panels.Select(p => p.Find("Stamp").GetComponent<Image>()).ToArray();
        Assert.True(stamps[0].enabled);
        Assert.Equal(1, stamps[0].transform.Cast<Transform>().Count(s => s.GetComponent<Image>().enabled));
        Assert.False(stamps[1].enabled);
    }

    [Fact]
    public void AchievementsUnlockOnceAndTheFeedPostsAgainUnlessFrozen()
    {
        // Finishing chapter 1 with 3 stars on each level unlocks both achievements, and each is
        // logged exactly once.
        Save(Enumerable.Repeat(3, 30).ToArray());
        ToMap();
        Assert.Single(Engine.LogLines, l => l == "Achievement unlocked: ShiningStar");
        Assert.Single(Engine.LogLines, l => l == "Achievement unlocked: Chapter1");

        FeedHandler.Instance.TriggerFeedMessage(5001, false);
        UserInterface.TooterFeedPopUp.Freeze = true;
        // Posted while the popup is frozen, so 5002 never reaches the log.
        FeedHandler.Instance.TriggerFeedMessage(5002, false);
        StateMachine.LoadNewState(new LandingState());
        UserInterface.TooterFeedPopUp.Freeze = false;
        StateMachine.LoadNewState(new LandingState());
        FeedHandler.Instance.TriggerFeedMessage(5003, true);
        string first = "Feed: " + LANTAVAN.Localization.LocalizationMediator.Localize("feed5001");
        // Expected: 5001's localized text twice, nothing for 5002, and 5003 with its raw key.
        Assert.Equal(new[] { first, first, "Feed: feed5003" }, Engine.LogLines.Where(l => l.StartsWith("Feed: ")));

        Restart();
        ToMap();
        // Achievements already unlocked are not unlocked again after a restart.
        Assert.DoesNotContain(Engine.LogLines, l => l.StartsWith("Achievement unlocked"));
    }

    [Fact]
    public void TappingAnUnlockedLevelOpensItsStartPopup()
    {
        Save(3, 3);
        ToMap();

        Transform first = Children(Content)[0];
        Assert.True(Engine.Tap(Content + "/LandingPanel/Grid/LevelButton"));
        Engine.Step(1);
        Assert.Equal("Level 1", Engine.Find("Popups/StartLevelPopup/Level").GetComponent<Text>().text);
        // With two levels done only indexes 0 to 2 are open, so the fifth button stays locked.
        Assert.False(Buttons(first)[4].GetComponent<Button>().interactable);
    }

    [Fact]
    public void EveryLevelDoneAddsTheEndingPanelLast()
    {
        Save(Enumerable.Repeat(2, 60).ToArray());
        ToMap();

        // All 60 levels done gives both chapter panels, and then the ending panel as the last
        // child.
        Assert.Equal(new[] { "LandingPanel(Clone)", "LandingPanel(Clone)", "LandingEnding(Clone)" }, Children(Content).Select(t => t.name));
    }

    [Fact]
    public void CompletingAChapterStampsFliesThePlaneOpensTheIntroAndScrolls()
    {
        Save(Enumerable.Repeat(3, 29).ToArray());
        // Completing index 29 finishes chapter 1. The map then plays the chapter completion
        // sequence.
        ProgressionMediator.CompleteLevel(29, 5000, 3);
        ToMap();

        ScrollRect scroll = Engine.Find("Ui_Landing/Scroll").GetComponent<ScrollRect>();
        // The map starts scrolled to the top (1). Once the sequence ends it is at the bottom (0).
        Assert.Equal(1f, scroll.verticalNormalizedPosition);
        Engine.Run(1.6f);
        Assert.NotNull(Engine.Find(Content + "/LandingPanel/Stamper"));
        // Chapter 1 now has every star, so all three of its stamp stars are lit.
        Assert.Equal(3, Engine.Find(Content + "/LandingPanel/Stamp").transform.Cast<Transform>().Count(s => s.GetComponent<Image>().enabled));
        Assert.Contains(Engine.LogLines, l => l.Contains("play stamp"));

        // Takes off 4.58 s in, 3 s of flight at an even speed along the spline, then stays at its end.
        Engine.Run(3.0f);
        Transform plane = Engine.Find(Content + "/LandingPanel/Plane/Body").transform;
        BezierSpline path = Engine.Find(Content + "/LandingPanel/Plane/Path").GetComponent<BezierSpline>();
        var steps = new List<float>();
        Vector3 last = plane.position;
        for (int f = 0; f < 200; f++)
        {
            Engine.Step(1);
            steps.Add(Vector3.Distance(last, plane.position));
            last = plane.position;
        }
        // The first 10 frames are skipped as the takeoff. If the 150 steps after them differ by no
        // more than 15%, the speed along the spline is even.
        float[] flying = steps.Skip(10).Take(150).ToArray();
        Assert.True(flying.Max() < flying.Min() * 1.15f, string.Join(" ", flying));
        Assert.Equal(0f, Vector3.Distance(path.GetPoint(1f), plane.position), 3);
        // The last 10 frames move the plane by exactly zero, so it rests at the spline's end
        // point.
        Assert.Equal(0f, steps.Skip(190).Sum());
        plane.position = Vector3.zero;
        Engine.Step(1);
        Assert.Equal(Vector3.zero, plane.position); // the flight has ended: nothing moves it back

        Assert.NotNull(Engine.Find("Popups/RegionIntroPopup"));
        Assert.Equal(0f, scroll.verticalNormalizedPosition);
        // The intro flag is cleared once the intro popup has opened.
        Assert.False(ChapterMediator.ShowChapterIntro);
    }

    [Fact]
    public void AFriendShowsOnTheFurthestLevelTheyPlayed()
    {
        SignUp(new Local.User
        {
            Username = "amy", SocialNetworkId = "fb-amy",
            GameState = new Local.GameState { Scores = Enumerable.Repeat(100, 45).ToList() }
        });
        ApiAssistant.LogoutUser(r => { });
        // The player logs in with two friend ids. Only "fb-amy" has an account, so one marker is
        // expected.
        FB.LogIn("fb-me", new List<string> { "fb-amy", "fb-bob" });
        Save(Enumerable.Repeat(1, 40).ToArray());
        ToMap();

        List<LevelButton> buttons = Children(Content).SelectMany(Buttons).ToList();
        // With 40 levels of progress both panels exist, and the friend marker shows only on button
        // 44.
        Assert.Equal(new[] { 44 }, buttons.Where(b => b.transform.Find("Friend").gameObject.activeSelf).Select(b => b.LevelIndex));
        Image picture = buttons[44].transform.Find("Friend/Picture").GetComponent<Image>();
        Assert.True(picture.enabled);
        Assert.NotNull(picture.sprite);
    }

    [Fact]
    public void TheScrollPositionIsBackWhenTheMapOpensAgain()
    {
        Save(Enumerable.Repeat(1, 40).ToArray());
        ToMap();

        Engine.Find("Ui_Landing/Scroll").GetComponent<ScrollRect>().verticalNormalizedPosition = 0.4f;
        Assert.True(Engine.Tap("Ui_Landing/Navbar/Back"));
        Engine.Step(2);
        Assert.True(Engine.Tap("Ui_Title/Play"));
        Engine.Step(2);
        // The scroll position set before going back is kept when the map opens again.
        Assert.Equal(0.4f, Engine.Find("Ui_Landing/Scroll").GetComponent<ScrollRect>().verticalNormalizedPosition);
    }

    [Fact]
    public void CompleteLevelKeepsTheBestAndOnlyAppendsTheNextLevel()
    {
        ProgressionMediator.CompleteLevel(0, 500, 2);
        ProgressionMediator.CompleteLevel(0, 300, 3);
        // Stars and score each keep their best separately. Level 0 ends with 3 stars from the
        // second call and 900 from the third.
        ProgressionMediator.CompleteLevel(0, 900, 1);
        // Index 5 is not the next level after 0, so it is not added: the saved lists keep one
        // entry.
        ProgressionMediator.CompleteLevel(5, 900, 3);
        Assert.False(ChapterMediator.ShowChapterIntro);

        Restart();
        Assert.Equal(new[] { 3 }, GameStateAssistant.Stars);
        Assert.Equal(new[] { 900 }, GameStateAssistant.Scores);
        Assert.Equal(1, ProgressionMediator.GetCompletedLevels());
        Assert.Equal(0, ProgressionMediator.GetLevelStars(1));
    }

    [Fact]
    public void FriendsNeedTheSocialLogIn()
    {
        SocialResult got = null;
        // The callback runs before RetrieveFriendData returns, so got is set before it is
        // asserted.
        FriendMediator.RetrieveFriendData((r, friends) => got = r);
        Assert.False(got.Succeeded);
    }

    [Fact]
    public void EventsOpenAtTheLevelThresholdOnce()
    {
        // With 10 levels completed the event threshold has not been reached.
        Save(Enumerable.Repeat(1, 10).ToArray());
        LANTAVAN.EventSystem.EventMediator.CheckEventProgress();
        Assert.False(MessageButton.UnseenEvents);

        // Completing index 10 reaches the threshold. A later check after the flag is reset does
        // not raise it again.
        ProgressionMediator.CompleteLevel(10, 100, 1);
        LANTAVAN.EventSystem.EventMediator.CheckEventProgress();
        Assert.True(MessageButton.UnseenEvents);
        MessageButton.UnseenEvents = false;
        LANTAVAN.EventSystem.EventMediator.CheckEventProgress();
        Assert.False(MessageButton.UnseenEvents);
    }
}
