/*
 * Runs Level1 through its clock, its exit door, pausing, scene buttons, bad commands and stat
 * limits. Each test reads the HUD line and the result dialog from the snapshots. The HUD gives
 * life, coins, bullets and a mm:ss countdown from 01:20. Some tests set MainGameController's
 * static totals or run Engine directly, since Play leaves the last scene loaded.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void HudShowsTheLevelsStartValuesWithLeadingZeros()
    {
        Assert.Contains("life 03 coins 0000 bullets 02 time 01:20", Play(Level1, "wait 0.02", "show"));
    }

    [Fact]
    public void TimeRunningOutLosesTheLevelAndStopsTheHud()
    {
        // 01:20 is 80 s. At 80 s the failed dialog first shows placeholders and no buttons; by 84
        // s it is filled in, and the coin block touched at 83 s adds no coin.
        var shows = Play(Level1, "wait 3", "show", "wait 77", "show", "wait 3", "contact Player BlockYellowGet1Coin", "wait 1", "show").Split("scene ");

        Assert.Contains("time 01:17", shows[1]);
        Assert.Contains("sounds: gameOverClip", shows[2]);
        Assert.Contains("dialog failed stars 0 coins ---- time --:-- buttons \n", shows[2]);
        Assert.Contains("life 03 coins 0000 bullets 02 time 00:00", shows[3]);
        Assert.Contains("dialog failed stars 0 coins 0000 time 00:00 buttons HomeButton ReplayButton PlayButton", shows[3]);
        // After a loss the Music object is listed without playing music, unlike after a win.
        Assert.Contains("  Music at (0, 0, 0) visible\n", shows[3]);
    }

    [Fact]
    public void DoorCompletesTheLevelWithStarsCoinsAndTimeLeft()
    {
        // Stars arrive one at a time about 0.7 s apart, each with its own sound. The final dialog
        // reports coins 0100 and 01:20 of time left.
        var shows = Play(Level1, "wait 0.1", "contact Player BlockYellowGet1Coin", "contact Player Door", "wait 0.1", "show",
            "wait 0.7", "show", "wait 0.7", "show", "wait 3", "show").Split("scene ");

        Assert.Contains("dialog completed stars 1", shows[1]);
        Assert.Contains("audioGood, music, gameCompleteClip", shows[1]);
        Assert.Contains("dialog completed stars 2", shows[2]);
        Assert.Contains("sounds: audioGreat\n", shows[2]);
        Assert.Contains("dialog completed stars 3", shows[3]);
        Assert.Contains("sounds: audioAmazing\n", shows[3]);
        Assert.Contains("dialog completed stars 3 coins 0100 time 01:20 buttons HomeButton ReplayButton PlayButton", shows[4]);
        Assert.Contains("  Music at (0, 0, 0) visible playing music\n", shows[4]);
    }

    [Fact]
    public void PauseHoldsTheTimerAndResumeLetsItRun()
    {
        // The clock shows 01:20 after 0.5 s running plus 3 s paused, and 01:19 after one more
        // second running.
        var shows = Play(Level1, "wait 0.5", "click GameController PauseGame", "wait 3", "show",
            "click GameController ResumeGame", "wait 1", "show").Split("scene ");

        Assert.Contains("time 01:20", shows[1]);
        Assert.Contains("time 01:19", shows[2]);
    }

    [Fact]
    public void ButtonsChangeScenesKeepingCoinsAndAnUnknownSceneLoadsNothing()
    {
        var errors = new StringWriter();
        // Standard error is redirected so the unknown-scene message can be compared.
        Console.SetError(errors);

        var shows = Play(Level1, "wait 0.1", "contact Player BlockYellowGet1Coin", "contact Player Enemy", "wait 2", "show",
            "click GameController ReplayGame", "wait 0.1", "show", "click GameController GotoScene Level2", "show",
            "click GameController GotoScene Nowhere", "wait 0.1", "show", "click GameController QuitGame", "show").Split("scene ");

        // Replay restores life and clock but keeps the 0100 coins. Each snapshot starts with the
        // scene name, so the test can see that Nowhere leaves Level2 loaded and QuitGame goes to
        // StartGameScene.
        Assert.Contains("life 02 coins 0100 bullets 02 time 01:18", shows[1]);
        Assert.StartsWith("Level1\nlife 03 coins 0100 bullets 02 time 01:20", shows[2]);
        Assert.StartsWith("Level2", shows[3]);
        Assert.StartsWith("Level2", shows[4]);
        Assert.Equal("Scene 'Nowhere' couldn't be loaded because it has not been added to the build settings.\n", errors.ToString());
        Assert.StartsWith("StartGameScene", shows[5]);
    }

    [Fact]
    public void WrongCommandsAndUnknownObjectsPrintOneErrorLineEachAndTheRunGoesOn()
    {
        var output = Play(Level1, "jump", "contact Player Nobody", "press Escape", "wait", "wait 3", "show");

        // Each of the four malformed or unknown commands yields one error line, and the later wait
        // 3 still runs.
        Assert.Equal(4, output.Split('\n').Count(line => line.StartsWith("error: ")));
        Assert.Contains("error: contact Player Nobody: no object named 'Nobody'", output);
        Assert.Contains("time 01:17", output);
    }

    [Fact]
    public void StatsStayWithinWhatTheHudCanShow()
    {
        Play(Level1, "wait 0.1");
        (MainGameController.TotalCoinScore, MainGameController.TotalBulletAmount, MainGameController.TotalHealthStat) = (12345, 150, 101);
        Engine.Run(0.5f);

        var coin = Find("CoinUI").GetComponent<CoinUIController>();
        Assert.Equal("9999", string.Concat(new[] { coin.n0, coin.n1, coin.n2, coin.n3 }.Select(image => image.sprite.name)));
        Assert.Equal((9999, 99, 100), (MainGameController.TotalCoinScore, MainGameController.TotalBulletAmount, MainGameController.TotalHealthStat));
        (MainGameController.TotalCoinScore, MainGameController.TotalBulletAmount, MainGameController.TotalHealthStat) = (-1, -1, -1);
        Assert.Equal((0, 0, 0), (MainGameController.TotalCoinScore, MainGameController.TotalBulletAmount, MainGameController.TotalHealthStat));
    }
}
