/*
 * Checks music and effect sounds across a scene change, and when interstitial ads open, counting
 * opens from each snapshot's "ads opened" figure. It also calls the ad controller's singleton
 * directly to load an ad. Another test shows that a blank unit id opens no ad.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SoundAndAdTests : GameTest
{
    [Fact]
    public void EachSceneStartsItsMusicAndEffectsPlayOnTheNewestAudio()
    {
        // Single requires exactly one object named Audio after the scene change, and it is the one
        // that effects play on.
        var shows = Play("wait 0.02", "show", Level1, "wait 0.02", "contact Player BlockYellowEmptyItem", "show").Split("scene ");

        Assert.Contains("sounds: music\n", shows[1]);
        Assert.Contains("sounds: audioBlockEmpty, music\n", shows[2]);
        Assert.Same(GameObject.All.Single(o => o.name == "Audio"), AudioEffect.Current.gameObject);
    }

    [Fact]
    public void MenuAndLevelOpenOneInterstitialEachAtTheirMoments()
    {
        var shows = Play("wait 1", "show", "wait 0.2", "show", "wait 3", "show", Level1, "wait 80", "show", "wait 0.2", "show",
            "click GameController ReplayGame", "wait 0.1", "contact Player Door", "wait 3.9", "show", "wait 0.2", "show", "wait 5", "show").Split("scene ");

        // The menu opens one ad between 1 and 1.2 s, the level one just after its 80 s clock ends,
        // and one more about 4 s after the door. The count carries over from scene to scene.
        Assert.Equal(new[] { 0, 1, 1, 1, 2, 2, 3, 3 }, shows.Skip(1).Select(s => int.Parse(Regex.Match(s, @"ads opened (\d+)").Groups[1].Value)));
        Assert.Equal("level-interstitial", SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId);

        Play("wait 1.1");
        int opened = 0;
        SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", () => opened++);
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
        Engine.Run(0.5f);
        // A loaded ad opens between 0.5 and 1.5 s after the load.
        Assert.Equal(0, opened);
        Engine.Run(1);
        Assert.Equal(1, opened);
    }

    [Fact]
    public void ABlankUnitIdOpensNoAd()
    {
        Play();
        Find("Ads").GetComponent<AdmobController>().adsUnitId = " ";
        Engine.Run(2);
        // An id of only a space counts as blank.
        Assert.False(SA_Singleton<AndroidAdMobController>.instance.IsInited);

        Play(Level1, "wait 0.1");
        Find("GameController").GetComponent<AdmobGamePlay>().adsUnitId = "";
        int opened = 0;
        SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", () => opened++);
        Physics2D.Contact(Find("Player"), Find("Water"));
        Engine.Run(2);
        Assert.True(MainGameController.GameOver);
        Assert.Equal(0, opened);
    }
}
