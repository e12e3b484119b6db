/*
 * Places creatures in Level1, feeds them contacts and reads each one's position, turned mark and
 * velocity from every snapshot. Enemy turns at a wall but not at the floor, Fish and Bird turn at
 * the floor too, and Wood turns only at a wall. Bullets, water and a stomp remove creatures after
 * a delay. One test calls the water's trigger handler directly and reads the static health total.
 */
using UnityEngine;
using Xunit;

public class CreatureTests : GameTest
{
    [Fact]
    public void EnemyWalksTurnsAtAllButFloorAndDiesToABulletOrWater()
    {
        // Position stays at the moved (22, 2, 0) throughout, so only velocity and the turned 180
        // mark tell direction; the enemy starts facing left.
        var shows = Play(Level1, "move Enemy 22 2", "wait 0.1", "show", "contact Enemy Wall", "wait 0.1", "show", "contact Enemy Floor", "wait 0.1", "show",
            "press Return", "wait 0.02", "contact BulletShoot(Clone) Enemy", "contact Enemy Wall", "wait 1.9", "show", "wait 0.2", "show").Split("scene ");

        Assert.Contains("  Enemy at (22, 2, 0) turned 180 velocity (-2, 0)", shows[1]);
        Assert.Contains("  Enemy at (22, 2, 0) velocity (2, 0)", shows[2]);
        // The floor contact leaves the velocity as the wall left it.
        Assert.Contains("  Enemy at (22, 2, 0) velocity (2, 0)", shows[3]);
        Assert.Contains("sounds: audioShootBullet, audioEnemyDead\n", shows[4]);
        // Shot at about 0.02 s, the enemy still turns at a wall, is listed 1.9 s later and is gone
        // by 2.1 s.
        Assert.Contains("  Enemy at (22, 2, 0) velocity (-2, 0)", shows[4]);
        Assert.DoesNotContain("  Enemy at", shows[5]);

        // In water the enemy lasts past 0.9 s and is gone by 1.1 s.
        shows = Play(Level1, "wait 0.1", "contact Enemy Water", "wait 0.9", "show", "wait 0.2", "show").Split("scene ");

        Assert.Contains("  Enemy at", shows[1]);
        Assert.DoesNotContain("  Enemy at", shows[2]);
    }

    [Fact]
    public void FootOnTheHeadStompsTheEnemy()
    {
        // After the stomp the enemy is hidden and its head shows enemyDead; touching the dead
        // enemy right after costs no life, and the head's collider ends disabled.
        var shows = Play(Level1, "wait 0.1", "contact Foot EnemyHead", "show", "contact Player Enemy", "wait 0.4", "show", "wait 0.2", "show").Split("scene ");

        Assert.Contains("sounds: audioEnemyDead, music", shows[1]);
        Assert.Contains("  Enemy at (22, 0, 0) turned 180 velocity (-2, 0) sprite Enemy hidden", shows[1]);
        Assert.Contains("  EnemyHead at (22, 0, 0) sprite enemyDead visible", shows[1]);
        Assert.Contains("life 03", shows[2]);
        Assert.Contains("  Enemy at", shows[2]);
        Assert.DoesNotContain("  Enemy at", shows[3]);
        Assert.False(Find("EnemyHead").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void FishAndBirdTurnAtEveryTouchAndAShotRemovesTheBird()
    {
        // The snapshots after a wall contact and after a floor contact differ in direction, so the
        // floor turns these two as well, unlike the enemy.
        var shows = Play(Level1, "move Fish 26 1", "move Bird 30 1", "wait 0.1", "contact Fish Wall", "contact Bird Wall", "wait 0.1", "show", "contact Fish Floor", "contact Bird Floor",
            "wait 0.1", "show", "press Return", "wait 0.02", "contact BulletShoot(Clone) Bird", "wait 0.02", "show").Split("scene ");

        Assert.Contains("  Fish at (26, 1, 0) velocity (2, 0)", shows[1]);
        Assert.Contains("  Bird at (30, 1, 0) velocity (2, 0)", shows[1]);
        Assert.Contains("  Fish at (26, 1, 0) turned 180 velocity (-2, 0)", shows[2]);
        Assert.Contains("  Bird at (30, 1, 0) turned 180 velocity (-2, 0)", shows[2]);
        Assert.DoesNotContain("  Bird at", shows[3]);
        Assert.DoesNotContain("BulletShoot(Clone) at", shows[3]);
    }

    [Fact]
    public void WoodTurnsAtAWallOnly()
    {
        var shows = Play(Level1, "move Wood 34 1", "wait 0.1", "show", "contact Wood Wall", "wait 0.1", "show", "contact Wood Floor", "wait 0.1", "show",
            "contact Wood Wall", "wait 0.1", "show").Split("scene ");

        // Wood moves left with no turned mark from the start; only the two wall contacts flip it.
        Assert.Contains("  Wood at (34, 1, 0) velocity (-2, 0)", shows[1]);
        Assert.Contains("  Wood at (34, 1, 0) velocity (2, 0)", shows[2]);
        Assert.Contains("  Wood at (34, 1, 0) velocity (2, 0)", shows[3]);
        Assert.Contains("  Wood at (34, 1, 0) velocity (-2, 0)", shows[4]);
    }

    [Fact]
    public void WaterTakesEveryLifeFromTheBodyAlone()
    {
        Play(Level1, "wait 0.1");
        var water = Find("Water");

        // SendMessage calls the water's OnTriggerEnter2D with a collider: the foot's collider
        // leaves health at 3, the player's body drops it to 0.
        water.SendMessage("OnTriggerEnter2D", Find("Foot").GetComponent<BoxCollider2D>());
        Assert.Equal(3, MainGameController.TotalHealthStat);
        water.SendMessage("OnTriggerEnter2D", Find("Player").GetComponent<BoxCollider2D>());
        Assert.Equal(0, MainGameController.TotalHealthStat);
    }

    [Fact]
    public void CameraFollowsPastTheDeadZoneAndStaysAboveItsMinimumHeight()
    {
        var shows = Play(Level1, "wait 0.1", "move Player 10 0", "wait 0.02", "show", "move Player -10 0", "wait 0.02", "show",
            "move Player -10 -10", "wait 0.02", "show").Split("scene ");

        // With the player at x 10 the camera sits at 7, and at x −10 it sits at −6; with the
        // player at y −10 the camera stays at its minimum of 0.
        Assert.Contains("1_MainCamera at (7, 0, -1)", shows[1]);
        Assert.Contains("1_MainCamera at (-6, 0, -1)", shows[2]);
        Assert.Contains("1_MainCamera at (-6, 0, -1)", shows[3]);
    }
}
