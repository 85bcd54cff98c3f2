/*
 * Plays the game end to end through the example's Program. Each test rebuilds a scene with
 * Host.Load, runs one frame, then feeds semicolon-separated commands through Program.Run, and
 * checks the status lines or reads objects directly. Host keeps its state in static fields, so
 * tests run one at a time and Play resets Quitting. By the walking test, each held direction moves
 * her 0.2 units a frame along its axis.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds a scene through the example's builders and plays typed commands through its frames.
public class GameTests
{
    /// <summary>
    /// A and S for 40 frames reach the knife at (-8, -8), and space picks it up. D for 100 frames
    /// brings her to x 12, and W for 65 frames brings her to y 5, beside target1 at (12, 6).
    /// </summary>
    const string KillFirstTargetWithKnife = "hold a s 40; press space; hold d 100; hold w 65";

    static string Play(int scene, string commands)
    {
        Scenes.Register();
        Host.Quitting = false;
        Host.Load(scene);
        // This frame runs every Start before the first command.
        Host.Frame();
        return Then(commands);
    }

    // Runs the commands; returns what was printed, a status line after each command.
    static string Then(string commands)
    {
        StringWriter output = new StringWriter();
        // Output stays redirected, so sound and error lines printed during frames land between the
        // status lines.
        Console.SetOut(output);
        foreach (string command in commands.Split(';'))
        {
            // Calling Run directly lets any exception fail the test, rather than being printed as
            // it is in Main.
            Program.Run(command);
            output.WriteLine(Program.Status());
        }
        return output.ToString();
    }

    /// <summary>
    /// The status is the last line written, so this gives the state after the final command.
    /// </summary>
    static string Last(string output) => output.Trim().Split('\n').Last();
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    static int Sus => Find<SusBar>("MeterFiller").sus;

    [Fact]
    public void MenuButtonsOpenTheirScenesAndQuit()
    {
        // Each click runs on a freshly loaded menu scene.
        foreach (var (button, scene) in new[] { ("StartGame", 6), ("Instructions", 4), ("Begin", 1), ("Credits", 5),
            ("MainMenu", 0), ("Win", 2), ("GameOver", 3) })
            Assert.StartsWith("scene " + scene, Last(Play(0, "click " + button)));
        Assert.Equal(60, Application.targetFrameRate);
        Play(5, "click QuitGame");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void SpaceShowsTheNextLineAndTheIntroEndsOnInstructions()
    {
        Assert.Equal("scene 6 | BFBox | Are you excited for our date today?", Last(Play(6, "press space")));
        // Seventeen more presses play through the rest of the intro, and its three sounds must
        // come in this order.
        string output = Then(string.Join(";", Enumerable.Repeat("press space", 17)));
        Assert.Equal(new[] { "sound buzz", "sound suspenseMusic", "sound intenseChord" },
            output.Split('\n').Where(line => line.StartsWith("sound")));
        Assert.Contains("scene 6 | no box | phone | From: Assassin's Guild.", output);
        Assert.StartsWith("scene 4", Last(output));
        Assert.StartsWith("scene 0", Last(Play(8, "press space; press space; press space; press space")));
    }

    [Fact]
    public void ReturnSkipsACutsceneAndEscapeGoesToTheMenu()
    {
        Assert.StartsWith("scene 4", Last(Play(6, "press return")));
        Assert.StartsWith("scene 0", Last(Play(9, "press return")));
        Assert.StartsWith("scene 0", Last(Play(6, "press escape")));
    }

    [Fact]
    public void KeysWalkGirlfriendAndEscapeGoesToTheMenu()
    {
        Play(1, "hold d w 10");
        GameObject gf = GameObject.Find("gf");
        Assert.True(gf.GetComponent<Animator>().GetBool("walking"));
        Assert.False(gf.GetComponent<SpriteRenderer>().flipX);
        Then("hold a 10");
        Assert.True(gf.GetComponent<SpriteRenderer>().flipX);
        Then("wait 1");
        Assert.False(gf.GetComponent<Animator>().GetBool("walking"));
        Assert.Equal(0, gf.transform.position.x, 3);
        Assert.Equal(2, gf.transform.position.y, 3);
        Assert.StartsWith("scene 0", Last(Then("press escape")));
    }

    [Fact]
    public void PhoneSlidesDownWhileSheWalksAndBackUpWhenSheStands()
    {
        Play(1, "hold d 10");
        Transform phone = GameObject.Find("phone").transform;
        // Ten walking frames drop the phone from 720 to 420, which is 30 units a frame. Standing
        // for 300 frames brings it back near 720.
        Assert.Equal(420, phone.position.y, 3);
        Then("wait 300");
        Assert.InRange(phone.position.y, 717, 720);
    }

    [Fact]
    public void SpacePicksUpAndDropsAnItemAndTheGiftHalvesTheMeter()
    {
        // D for 50 frames and S for 15 put her at (10, -3), on the gift.
        Play(1, "hold d 50; hold s 15; press space; hold d 5");
        Transform gf = GameObject.Find("gf").transform;
        Transform gift = GameObject.Find("gift").transform;
        Assert.Equal(gf, gift.parent);
        Assert.Equal(gf.position.x, gift.position.x, 3);
        Then("press space; hold d 5");
        Assert.Null(gift.parent);
        Assert.True(gift.position.x < gf.position.x - .5f);
        Then("hold a 5");
        Assert.Equal(.5f, gift.GetComponent<SpriteRenderer>().color.a);
        Then("press space; hold a 40; hold w 5");
        // Setting 40 just before the gift is used makes the halving show as 20.
        Find<SusBar>("MeterFiller").sus = 40;
        Then("hold w 2");
        Assert.Equal(0, gf.childCount);
        Assert.Equal(20, Sus);
    }

    [Fact]
    public void AKnifeBroughtToTheTargetKillsItNearBoyfriendRaisingTheMeter()
    {
        Play(1, "hold a s 40; press space; hold d 100");
        int before = Sus;
        string output = Then("hold w 65");
        Assert.Contains("sound knife", output);
        Assert.Null(GameObject.Find("target1"));
        Assert.Equal(12, GameObject.Find("blood").transform.position.x, 3);
        Assert.True(GameObject.Find("knife").transform.position.x > 50);
        Assert.Equal(before + 20, Sus);
    }

    [Fact]
    public void OnlyAKnifeWithinEarshotRaisesTheMeter()
    {
        // She carries the pan from (8, -8) to beside target1. A pan kill may move the meter by at
        // most 3.
        Play(1, "hold d s 40; press space; hold d 20");
        int before = Sus;
        Assert.Contains("sound pan", Then("hold w 65"));
        Assert.InRange(Sus - before, 0, 3);

        Play(1, "hold a s 40; press space");
        // The knife kill at target5, at (30, 14), happens far from boyfriend at (3, 0), so the
        // meter must not change.
        Find<TargetUI>("TargetUI").currentTarget = 4;
        GameObject.Find("gf").transform.position = new Vector3(30, 10, 0);
        before = Sus;
        Assert.Contains("sound knife", Then("hold w 15"));
        Assert.Equal(before, Sus);
    }

    [Fact]
    public void ABodyInADumpsterAddsAMinuteAndMovesToTheNextTarget()
    {
        Play(1, KillFirstTargetWithKnife + "; press space; hold w 35; hold a 300");
        Text time = Find<Text>("TimerUI");
        // This reads MM:SS as a number of seconds.
        int Seconds() => int.Parse(time.text.Substring(0, 2)) * 60 + int.Parse(time.text.Substring(3));
        int before = Seconds();
        Then("hold s 35; wait 51");
        // A dumpster drop adds about 60 seconds. The range leaves room for the time that passes
        // during the commands.
        Assert.InRange(Seconds() - before, 57, 59);
        Assert.Equal(1, Find<TargetUI>("TargetUI").currentTarget);
        Assert.Null(GameObject.Find("targetPic1"));
        Assert.NotNull(GameObject.Find("targetPic2"));
        Assert.True(GameObject.Find("blood").transform.position.x > 900);
    }

    [Fact]
    public void TheTimerCountsDownAndRunsOut()
    {
        Play(1, "wait 1");
        Text time = Find<Text>("TimerUI");
        Assert.Equal("03:00", time.text);
        Then("wait 51");
        Assert.Equal("01:59", time.text);
        Assert.Equal(119 / 180f, Find<Image>("TimerUI").fillAmount, 3);
        Assert.StartsWith("scene 3", Last(Then("wait 6200")));
    }

    [Fact]
    public void TheMeterRisesFarFromBoyfriendAndFallsNearHim()
    {
        // D for 60 frames puts her at x 12, nine units from boyfriend at x 3. Later, A for 45
        // frames brings her back to x 3.
        Play(1, "hold d 60; wait 224");
        int far = Sus;
        Assert.Equal(6, far);
        // The filler's x scale is the meter divided by 100.
        Assert.Equal(far / 100f, GameObject.Find("MeterFiller").transform.localScale.x, 3);
        Then("hold a 45; wait 224");
        Assert.True(Sus < far);
    }

    [Fact]
    public void TheMeterStaysBetweenZeroAndAHundredAndAFullMeterMakesBoyfriendSuspicious()
    {
        Play(1, "wait 112");
        // Starting at 5 next to boyfriend shows that the meter stops at 0. Starting at 99 away
        // from him shows that it stops at 100.
        Find<SusBar>("MeterFiller").sus = 5;
        Then("wait 112");
        Assert.Equal(0, Sus);
        Find<SusBar>("MeterFiller").sus = 99;
        Then("hold d 60; wait 112");
        Assert.Equal(100, Sus);
        Assert.True(Find<BoyfriendBehavior>("bf").sus);
        // Once full, the meter stays at 100 even when she is back next to him.
        Assert.EndsWith("bf suspicious", Last(Then("hold a 45; wait 224")));
        Assert.Equal(100, Sus);
    }

    [Fact]
    public void AKillLeavesHerBloodiedAndASinkCleansHer()
    {
        Play(1, KillFirstTargetWithKnife);
        Assert.True(Find<BloodScript>("gf").isBloodied);
        // From (12, 5), W for 26 frames and A for 260 bring her to (-40, 10.2), at the sink.
        Then("hold w 26; hold a 260");
        Assert.False(Find<BloodScript>("gf").isBloodied);
    }

    [Fact]
    public void BoyfriendCatchesHerWithAWeaponABodyOrBlood()
    {
        // Each finding leads to its own scene. A knife walked to boyfriend gives scene 8, carrying
        // a body near him gives scene 7, and standing near him bloodied gives scene 9.
        Assert.StartsWith("scene 8", Last(Play(1, "hold a s 40; press space; hold d w 40")));
        Assert.StartsWith("scene 7", Last(Play(1, KillFirstTargetWithKnife + "; press space; hold a 45; wait 1")));
        Assert.StartsWith("scene 9", Last(Play(1, KillFirstTargetWithKnife + "; hold a s 20; hold a 20; wait 120")));
    }

    [Fact]
    public void AllFiveTargetsDoneWinsWithoutAnError()
    {
        string output = Play(0, "click Begin; " + KillFirstTargetWithKnife + "; press space; hold w 35; hold a 300; "
            + "hold s 35; hold d 40; hold w 25; hold d 160; hold s 10; press space; hold a 50; hold w 20; press space; "
            + "hold a 150; hold s 35; hold d 40; hold w 25; hold s 90; hold d 240; press space; hold d 60; hold s 10; "
            + "press space; hold s 15; hold a 340; hold w 40; hold d 40; hold w 75; hold s 100; hold d 200; press space; "
            + "hold a 110; hold s 5; press space; hold a 130; hold w 10; hold d 40; hold w 90; hold w 25; hold d 180; "
            + "press space; hold d 170; press space; hold a 390; hold s 50");
        // The host prints "error:" for any exception a script throws, so this check shows that
        // none did.
        Assert.DoesNotContain("error", output);
        Assert.DoesNotContain("scene 7", output);
        Assert.DoesNotContain("scene 9", output);
        Assert.StartsWith("scene 2", Last(output));
    }
}
