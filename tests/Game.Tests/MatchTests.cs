/*
 * Plays single levels and checks the match state and HUD that come with them. Play starts the
 * game, closes the tip popup, spawns a StartLevelPopup and taps its Play button. Hud and Shown
 * look up objects under the game HUD, and Plays counts logged sound plays. Most tests then change
 * SessionAssistant, FieldAssistant or ExplosionTracker values directly, step the engine and read
 * the HUD's text, animators and visibility. Some load another level through StateMachine to check
 * how the HUD adapts to each kind of target.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UserInterface;
using UserInterface.Popups;
using UserInterface.States;
using UserInterface.System;
using Xunit;

public class MatchTests : TestWorld
{
    // Levels.json: 0 score, 1 jelly (14), 2 colours (10 and 13), 3 plates (7), 14 time, 29 droppables (4), 44 bombs (5, 2, 0).
    static void Play(int level)
    {
        StartGame(1);
        Engine.Tap("Popups/TipPopup(Clone)/Close");
        // The step lets the popup close before the start popup is spawned.
        Engine.Step();
        PopupMachine.Spawn(new StartLevelPopup(level));
        Engine.Step();
        Assert.True(Engine.Tap("Popups/StartLevelPopup(Clone)/Play"));
        Engine.Step();
    }

    static T Hud<T>(string path) where T : Component
    {
        return Engine.Find("Ui_Game(Clone)/Hud/" + path).GetComponent<T>();
    }

    static bool Shown(string path)
    {
        return Engine.Find("Ui_Game(Clone)/Hud/" + path) != null;
    }

    static int Plays(string clip)
    {
        // The trailing space keeps one clip from also matching clips whose names begin with it.
        return Engine.LogLines.Count(l => l.Contains("play " + clip + " "));
    }

    [Fact]
    public void PlayButtonSpawnsTheLevelWithItsState()
    {
        Play(1);
        Assert.True(MatchRunner.IsSpawned());
        Assert.Equal(1, MatchMediator.CurrentLevelIndex);
        var profile = MatchMediator.CurrentProfile;
        Assert.Equal(FieldTarget.Jelly, profile.target);
        Assert.Equal(0, SessionAssistant.main.score);
        Assert.Equal(profile.moves, SessionAssistant.main.MovesRemaining);
        Assert.Equal(14, FieldAssistant.main.GetJellyCount());
        // The jelly level has 49 slots on its field.
        Assert.Equal(49, FieldAssistant.main.slots.Count);
        ExplosionTracker.Track(0);
        ExplosionTracker.Track(0);
        Assert.Equal(2, ExplosionTracker.GetByIndex(0));

        var payload = MatchMediator.CurrentPayload;
        StateMachine.LoadNewState(new MatchState(29));
        Engine.Step();
        // Loading another level gives a new payload and resets the explosion counts to zero.
        Assert.NotEqual(payload, MatchMediator.CurrentPayload);
        Assert.Equal(0, ExplosionTracker.GetByIndex(0));
        Assert.Equal(4, MatchMediator.DroppablesRemaining());
        SessionAssistant.main.dropped = 3;
        // Droppables remaining is 4 minus those dropped: 4 - 3 = 1.
        Assert.Equal(1, MatchMediator.DroppablesRemaining());
        SessionAssistant.main.dropped = 6;
        // Dropping more than the target (6 of 4) gives 0 remaining.
        Assert.Equal(0, MatchMediator.DroppablesRemaining());
        Assert.True(Engine.Tap("Escape"));
        Engine.Step();
        Assert.IsType<LandingState>(StateMachine.State);
        Assert.False(MatchRunner.IsSpawned());
    }

    [Fact]
    public void ScoreCountsUpFillsTheBarAndLightsStarsOnce()
    {
        Play(0);
        var profile = MatchMediator.CurrentProfile;
        // A notch sits at its star score's fraction of the third-star score times the 400-wide
        // bar, minus 10. The third notch is 400 - 10 = 390.
        Assert.Equal(profile.firstStarScore / (float)profile.thirdStarScore * 400 - 10, Hud<RectTransform>("ScoreBar/Notch1").anchoredPosition.x, 2);
        Assert.Equal(profile.secondStarScore / (float)profile.thirdStarScore * 400 - 10, Hud<RectTransform>("ScoreBar/Notch2").anchoredPosition.x, 2);
        Assert.Equal(390, Hud<RectTransform>("ScoreBar/Notch3").anchoredPosition.x, 2);

        SessionAssistant.main.score = profile.thirdStarScore / 2;
        Engine.Step();
        var shown = int.Parse(Hud<Text>("Score").text);
        // One frame after the score jumps, the text has counted only part of the way up.
        Assert.InRange(shown, 1, profile.thirdStarScore / 2 - 1);
        Assert.InRange(Hud<Slider>("ScoreBar").value, 0.001f, 0.1f); // eases towards 0.5
        Engine.Run(2);
        Assert.Equal((profile.thirdStarScore / 2).ToString(), Hud<Text>("Score").text);
        Assert.True(Hud<ScoreStar>("Star1").starAnimator.GetBool("On"));
        Assert.False(Hud<ScoreStar>("Star2").starAnimator.GetBool("On"));
        // Half the third-star score reaches the first star but not the second, and the one-star
        // sound plays once.
        Assert.Equal(1, Plays("Game_OneStar"));

        SessionAssistant.main.score = profile.thirdStarScore;
        Engine.Run(1);
        Assert.True(Hud<ScoreStar>("Star3").starAnimator.GetBool("On"));
        // When the score jumps to three stars, the one-star sound is not played again; each of the
        // other two plays once.
        Assert.Equal(1, Plays("Game_OneStar"));
        Assert.Equal(1, Plays("Game_TwoStar"));
        Assert.Equal(1, Plays("Game_ThreeStar"));
        Engine.Run(10);
        Assert.Equal(1f, Hud<Slider>("ScoreBar").value, 3);
    }

    [Fact]
    public void MovesWarnAtFourOrFewer()
    {
        Play(0);
        var warn = Hud<MoveCounter>("Limit/Moves").warnAnimator;
        SessionAssistant.main.MovesRemaining = 5;
        Engine.Step();
        Assert.Equal("5", Hud<Text>("Limit/Moves").text);
        Assert.False(warn.GetBool("On"));
        SessionAssistant.main.MovesRemaining = 4;
        Engine.Step();
        // The warning turns on at 4 moves left and turns off again when the count rises above 4.
        Assert.True(warn.GetBool("On"));
        SessionAssistant.main.MovesRemaining = 9;
        Engine.Step();
        Assert.False(warn.GetBool("On"));
    }

    [Fact]
    public void JellyAndPlateCountsTickAtZeroAndMasksFollowTheLevel()
    {
        Play(1);
        Assert.Equal("14", Hud<Text>("Jelly/Count").text);
        Assert.False(Shown("Jelly/Tick"));
        Assert.False(Shown("Plates/Count"));
        Assert.False(Shown("Colors/C0"));
        Assert.True(Shown("Limit/Moves"));
        // Clearing every slot's jelly brings the count to 0. The number is then blanked and a tick
        // shown.
        foreach (var slot in FieldAssistant.main.slots) slot.jelly = false;
        Engine.Step();
        Assert.Equal("", Hud<Text>("Jelly/Count").text);
        Assert.True(Shown("Jelly/Tick"));

        StateMachine.LoadNewState(new MatchState(3));
        Engine.Step(2);
        Assert.Equal("7", Hud<Text>("Plates/Count").text);
        Assert.False(Shown("Jelly/Count"));
        FieldAssistant.main.slots[0].plate = false;
        Engine.Step();
        // Clearing one plate lowers the count from 7 to 6.
        Assert.Equal("6", Hud<Text>("Plates/Count").text);

        StateMachine.LoadNewState(new MatchState(14));
        Engine.Step(2);
        Assert.Equal(Limitation.Time, MatchMediator.CurrentProfile.limitation);
        // A time-limited level hides the moves counter.
        Assert.False(Shown("Limit/Moves"));
    }

    [Fact]
    public void ColourGoalsAndBombGoalsShowForTheirTargetOnly()
    {
        Play(2);
        Engine.Step();
        Assert.False(Shown("Colors/C0"));
        Assert.Equal("10", Hud<Text>("Colors/C2/N").text);
        // Only the level's target colours show, each with its remaining count; index 4 uses the
        // blue chip sprite.
        Assert.Equal("13", Hud<Text>("Colors/C4/N").text);
        Assert.Equal("chip_blue", Hud<Image>("Colors/C4").sprite.name);
        Assert.False(Shown("Bombs/B0"));
        // A count below zero counts as done: the tick shows, the number blanks and the tick sound
        // plays once.
        SessionAssistant.main.countOfEachTargetCount[2] = -1;
        Engine.Step();
        Assert.True(Shown("Colors/C2/T"));
        Assert.Equal("", Hud<Text>("Colors/C2/N").text);
        Assert.Equal(1, Plays("TickSound"));

        StateMachine.LoadNewState(new MatchState(44));
        Engine.Step(2);
        Assert.False(Shown("Colors/C4"));
        Assert.Equal("5", Hud<Text>("Bombs/B0/N").text);
        Assert.Equal("2", Hud<Text>("Bombs/B1/N").text);
        // The third bomb target is 0 on this level, so its icon is hidden.
        Assert.False(Shown("Bombs/B2"));
        ExplosionTracker.Track(1);
        ExplosionTracker.Track(1);
        ExplosionTracker.Track(0);
        Engine.Step();
        // Two explosions of type 1 take its count from 2 to 0, which shows its tick. One explosion
        // of type 0 takes 5 to 4.
        Assert.Equal("4", Hud<Text>("Bombs/B0/N").text);
        Assert.True(Shown("Bombs/B1/T"));
    }

    [Fact]
    public void BubblesLandOnFreeSpotsAndPoolsNeverRepeat()
    {
        Play(0);
        ScoreBubble.Bubbling(50, Vector3.zero, 4);
        ScoreBubble.Bubbling(60, new Vector3(0.3f, 0, 0), 1);
        ScoreBubble.Bubbling(70, new Vector3(1, 0, 0), 1);
        var live = Object.FindObjectsOfType<ScoreBubble>().Where(b => b.gameObject.activeInHierarchy).OrderBy(b => b.transform.position.x).ToArray();
        // The bubble at x 0.3 overlaps the one at 0, so the test expects it not to show. The one
        // at x 1 is clear and shows.
        Assert.Equal(new[] { "50", "70" }, live.Select(b => b.text.text));
        // The colour comes from the last argument, 4 here, and differs from the colour for 1.
        Assert.Equal(MatchResources.Chips.GetScoreColor(4), live[0].text.color);
        Assert.NotEqual(MatchResources.Chips.GetScoreColor(1), live[0].text.color);
        Engine.Run(1.2f);
        Assert.DoesNotContain(live, b => b.gameObject.activeSelf);
        ScoreBubble.Bubbling(80, new Vector3(0.3f, 0, 0), 2);
        // After the bubbles expire, a new one reuses an object from the same set.
        Assert.Contains(live, b => b.gameObject.activeSelf && b.text.text == "80");

        IPool[] pools = { Object.FindObjectOfType<FinalTextPool>(), Object.FindObjectOfType<TextMeshGamePool>() };
        foreach (var pool in pools)
        {
            var last = pool.GetObject();
            for (int i = 0; i < 20; i++)
            {
                var next = pool.GetObject();
                // Neither pool hands out the same object twice in a row.
                Assert.NotSame(last, next);
                last = next;
            }
        }
        var combos = Object.FindObjectOfType<TextMeshGamePool>().transform.Cast<Transform>().Select(t => t.GetComponent<ComboBubble>()).ToArray();
        Assert.Equal(new[] { "Good!", "Sweet!", "Tasty!", "Yummy!", "Delicious!", "Divine!" }, combos.Select(c => c.text.text));
        Engine.Run(1.2f);
        Assert.DoesNotContain(combos, c => c.gameObject.activeSelf);
        // A combo bubble taken after they expired is active again on the next frame.
        var again = (ComboBubble)pools[1].GetObject();
        Engine.Step();
        Assert.True(again.gameObject.activeSelf);
    }

    [Fact]
    public void EffectHelpersSortScaleAndDestroy()
    {
        Play(0);
        GameObject fx = Engine.Find("Ui_Game(Clone)/Slots/Sparkle");
        var renderer = fx.GetComponent<Renderer>();
        Assert.Equal("Effects", renderer.sortingLayerName);
        Assert.Equal(5, renderer.sortingOrder);
        Assert.Equal("Background", Engine.Find("Ui_Game(Clone)/Background").GetComponent<Renderer>().sortingLayerName);
        Engine.Run(3.4f);
        Assert.True(fx != null);
        Engine.Run(0.2f);
        // The sparkle is still there at 3.4 seconds and destroyed by 3.6.
        Assert.True(fx == null);

        var cam = Engine.Find("Ui_Game(Clone)/Camera").GetComponent<Camera>();
        var bg = Engine.Find("Ui_Game(Clone)/Background").transform;
        cam.orthographicSize = 8;
        Engine.Step();
        Assert.Equal(1.6f, bg.localScale.x, 3);
        cam.orthographicSize = 3;
        Engine.Step();
        // An orthographic size of 8 gives a scale of 1.6. A size of 3 gives 1, not less.
        Assert.Equal(1f, bg.localScale.x, 3);

        Engine.Find("Ui_Game(Clone)/Slots").transform.position = new Vector3(0, 2, 0);
        // GetY reads the y of the Slots object.
        Assert.Equal(2f, SplashDetector.GetY());
    }
}
