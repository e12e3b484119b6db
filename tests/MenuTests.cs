/*
 * Checks the level menu scene: whether entries are locked, and two layout helpers. Level entries
 * swap play and unlock buttons, and open and locked doors, from a stored UnlockAll flag.
 * ScreenPlacement puts an object at nine screen positions. XScaleModifayer rescales sprites, some
 * only at start and some only downward.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// GameObject.All includes inactive objects, which Find skips; Single fails unless the name
    /// occurs exactly once.
    /// </summary>
    static bool Active(string name) => GameObject.All.Single(o => o.name == name).activeSelf;

    [Fact]
    public void LockedEntriesShowUnlockUntilUnlockAllIsSet()
    {
        var screen = Play("wait 0.02", "show");

        Assert.Contains("Level1EntryPlayButton at (0, 0, 0) visible\n  Level1EntryUnlockButton at (0, 0, 0) hidden\n" +
            "  Level1EntryOpenDoor at (0, 0, 0) visible\n  Level1EntryLockedDoor at (0, 0, 0) hidden", screen);
        Assert.Contains("Level2EntryPlayButton at (0, 0, 0) hidden\n  Level2EntryUnlockButton at (0, 0, 0) visible\n" +
            "  Level2EntryOpenDoor at (0, 0, 0) hidden\n  Level2EntryLockedDoor at (0, 0, 0) visible", screen);
        Assert.Contains("UnlockAll false", screen);

        // Setting the flag and running 0.04 s stores "true" in PlayerPrefs and flips the Level2
        // entry.
        Find("LevelMenu").GetComponent<LevelController>().unlockAll = true;
        Engine.Run(0.04f);

        Assert.Equal("true", PlayerPrefs.GetString("UnlockAll", ""));
        Assert.Equal(new[] { true, false, true, false }, new[] { "PlayButton", "UnlockButton", "OpenDoor", "LockedDoor" }.Select(part => Active("Level2Entry" + part)));
    }

    [Fact]
    public void ScreenPlacementPutsObjectsAtTheNinePositionsCountingPixelsInward()
    {
        Play("wait 0.02");
        Assert.Equal(260 / 72f, Find("Logo").transform.position.y, 4);
        var target = new GameObject("Target");
        target.transform.position = new Vector3(0, 0, 2);
        // The numbers fit 72 pixels per unit on a 1280 by 720 screen. The right column is 640 − 10
        // = 630 pixels and the top row is 360 − 20 = 340. The centre column and row move by the
        // offset right and down.
        float[] xs = { -630 / 72f, 10 / 72f, 630 / 72f }, ys = { 340 / 72f, -20 / 72f, -340 / 72f };

        for (int i = 0; i < 9; i++)
        {
            // Index i is row-major: i % 3 picks left, centre or right and i / 3 picks top, middle
            // or bottom, while z stays 2.
            target.ScreenPlacement((ScreenPosition)i, new Vector2(10, 20));
            var placed = target.transform.position;
            Assert.Equal(xs[i % 3], placed.x, 4);
            Assert.Equal(ys[i / 3], placed.y, 4);
            Assert.Equal(2, placed.z, 4);
            target.transform.ScreenPlacement((ScreenPosition)i, new Vector2(10, 20), Camera.main);
            Assert.Equal(placed, target.transform.position);
        }
        target.ScreenPlacement(ScreenPosition.Middle);
        Assert.Equal(new Vector3(0, 0, 2), target.transform.position);
    }

    [Fact]
    public void XScaleModifayerFitsItsScreenShareAndScaleDownOnlyLeavesSmallerOnes()
    {
        Play("wait 0.02");
        Assert.Equal(640, PreviewScreenUtil.getObjectBounds(Find("Logo")).width, 2);

        GameObject Scaled(float size, bool downOnly, bool startOnly)
        {
            // The object is created inactive so that both flags are set before SetActive(true)
            // runs Awake.
            var scaled = new GameObject("Scaled");
            scaled.SetActive(false);
            scaled.transform.localScale = new Vector3(size, size, size);
            scaled.AddComponent<SpriteRenderer>();
            var modifier = scaled.AddComponent<XScaleModifayer>();
            (modifier.scaleDownOnly, modifier.calulateStartOnly) = (downOnly, startOnly);
            scaled.SetActive(true);
            return scaled;
        }
        var wide = Scaled(2, false, false);
        var narrow = Scaled(1, true, false);
        var once = Scaled(2, false, true);
        // The start-only object is already rescaled from 2 to 2 × 128 / 144 ≈ 1.78. Reset to 2, it
        // stays at 2 after 0.1 s, while the every-frame one reaches 1.78 and the down-only one
        // keeps 1.
        Assert.Equal(2 * 128 / 144f, once.transform.localScale.x, 4);
        once.transform.localScale = new Vector3(2, 2, 2);
        Engine.Run(0.1f);

        Assert.Equal(2 * 128 / 144f, wide.transform.localScale.x, 4);
        Assert.Equal(1, narrow.transform.localScale.x);
        Assert.Equal(2, once.transform.localScale.x);
    }
}
