/*
 * Drives the player in Level1 with key presses and on-screen button clicks, then reads velocity,
 * sounds, sprite and HUD from each snapshot. Walking, jumping, shooting, enemy damage with its
 * safe time, and death in water each get a test. Positions stay as placed, while velocity shows
 * the motion.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void ArrowsAndButtonsWalkSpeedingUpToSevenAndReleaseStops()
    {
        // Speed is 3.5 after 0.02 s, 4 after 0.12 s and capped at 7 after 1.12 s. Releasing the
        // key gives 0 within 0.2 s, and the left button turns the player and gives −7.
        var shows = Play(Level1, "wait 0.1", "press RightArrow", "wait 0.02", "show", "wait 0.1", "show", "wait 1", "show",
            "release RightArrow", "wait 0.2", "show", "click Player PressDownMoveLeft", "wait 1", "show").Split("scene ");

        Assert.Contains("Player at (0, 0, 0) velocity (3.5, 0)", shows[1]);
        Assert.Contains("Player at (0, 0, 0) velocity (4, 0)", shows[2]);
        Assert.Contains("Player at (0, 0, 0) velocity (7, 0)", shows[3]);
        Assert.Contains("Player at (0, 0, 0) velocity (0, 0)", shows[4]);
        Assert.Contains("Player at (0, 0, 0) turned 180 velocity (-7, 0)", shows[5]);
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("bWalk"));
    }

    [Fact]
    public void SpaceJumpsOnceMoreInTheAirAndAgainAfterLanding()
    {
        // Space jumps at 10 with one sound, and button A jumps again in the air. A third press in
        // the air is silent, and touching the floor allows another jump.
        var shows = Play(Level1, "wait 0.1", "press Space", "wait 0.02", "show", "click Player PressDownButtonA", "wait 0.02", "show",
            "press Space", "wait 0.02", "show", "contact Player Floor", "show", "click Player PressButtonA", "wait 0.02", "show").Split("scene ");

        Assert.Contains("Player at (0, 0, 0) velocity (0, 10)", shows[1]);
        Assert.Contains("sounds: audioPlayerJump, music\n", shows[1]);
        Assert.Contains("sounds: audioPlayerJump\n", shows[2]);
        Assert.Contains("sounds: \n", shows[3]);
        Assert.Contains("sounds: audioPlayerJump\n", shows[5]);
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("bJump"));
    }

    [Fact]
    public void ReturnAndButtonBShootAheadUntilTheAmmoRunsOut()
    {
        // From (0, 1) the bullet starts 1.5 ahead and 0.1 lower, at z 0.01 with speed 20. After a
        // left tap, button B fires left. The third shot, with 0 bullets left, is silent and spawns
        // nothing.
        var shows = Play(Level1, "move Player 0 1", "wait 0.1", "press Return", "wait 0.1", "show", "contact BulletShoot(Clone) Enemy",
            "click Player PressDownMoveLeft", "click Player PressUpMoveLeft", "click Player PressDownButtonB", "wait 0.1", "show",
            "press Return", "wait 0.1", "show").Split("scene ");

        Assert.Contains("bullets 01", shows[1]);
        Assert.Contains("BulletShoot(Clone) at (1.5, 0.9, 0.01) turned 180 velocity (20, 0)", shows[1]);
        Assert.Contains("sounds: audioShootBullet, music", shows[1]);
        Assert.Contains("bullets 00", shows[2]);
        Assert.Contains("BulletShoot(Clone) at (-1.5, 0.9, 0.01) turned 180 velocity (-20, 0)", shows[2]);
        Assert.Single(GameObject.All, o => o.name == "BulletShoot(Clone)");
        Assert.Contains("sounds: \n", shows[3]);
    }

    [Fact]
    public void EnemyCostsALifeOutsideTheSafeTimeAndItsHeadBounces()
    {
        // Touching the head bounces the player at 8. The body hit fades the sprite to 0.5 and
        // plays the damage sound. A second hit 0.1 s later is silent, and one 0.6 s after the
        // first takes a life.
        var shows = Play(Level1, "wait 0.1", "contact Player EnemyHead", "show", "contact Player Enemy", "show",
            "wait 0.1", "contact Player Enemy", "wait 0.5", "show", "contact Player Enemy", "wait 0.5", "show").Split("scene ");

        Assert.Contains("Player at (0, 0, 0) velocity (0, 8)", shows[1]);
        Assert.Contains("sprite player alpha 0.5", shows[2]);
        Assert.Contains("sounds: audioEnemyDamage\n", shows[2]);
        Assert.Contains("life 02", shows[3]);
        Assert.Contains("sounds: \n", shows[3]);
        Assert.Contains("life 01", shows[4]);
        Assert.Contains("sounds: audioEnemyDamage\n", shows[4]);
    }

    [Fact]
    public void WaterTakesEveryLifeRemovesThePlayerAndLosesTheLevel()
    {
        // Water drops life to 00 at once with the game-over sound. The player is gone by 1 s, and
        // the failed dialog at 3 s shows time 01:20.
        var shows = Play(Level1, "wait 0.1", "contact Player Water", "wait 0.5", "show", "wait 0.5", "show", "wait 2", "show").Split("scene ");

        Assert.Contains("life 00", shows[1]);
        Assert.Contains("sounds: audioGameOver", shows[1]);
        Assert.Contains("  Player at", shows[1]);
        Assert.DoesNotContain("  Player at", shows[2]);
        Assert.Contains("dialog failed stars 0 coins 0000 time 01:20 buttons HomeButton ReplayButton PlayButton", shows[3]);
    }
}
