/*
 * Drives Level1 by having the player touch blocks, then checks the scene text that each "show"
 * prints. BlockTests replays nine hits on each of eight block types, each from a fresh Play, so
 * the cases share no coins. For each it checks the sound list, the spawned clones, the HUD counts
 * and whether the block stays. PickUpTests follows a red coin block, a yellow bullet block and a
 * red heart block over five snapshots. It splits the output on "scene ", so index 1 is the first
 * show.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class BlockTests : GameTest
{
    [Fact]
    public void EachBlockTypeGivesWhatItHoldsOverNineHits()
    {
        // Get8Coin expects eight coin sounds from nine hits and coins 0800, one coin being worth
        // 100 as the Get1Coin row's 0100 shows. Get5Bullet adds five to the starting two bullets,
        // giving 07. Red blocks sound once and leave no block behind.
        var cases = new (string block, string sound, int sounds, string[] clones, int cloneCount, string hud, bool stays)[]
        {
            ("BlockNothingToGet", "audioBlockEmpty", 1, new[] { "BlockBoken(Clone) at (12, -6.5, 0)" }, 1, "coins 0000 bullets 02", false),
            ("BlockRedGet1Coin", "audioGetCoin", 1, new[] { "Coin(Clone) at (6, 2, 0)", "BlockBoken(Clone) at (14, -6.5, 0)" }, 2, "coins 0100 bullets 02", false),
            ("BlockRedGetHeart", "audioBlockEmpty", 1, new[] { "Heart(Clone) at (8, 1, 0)", "BlockBoken(Clone) at (16, -6.5, 0)" }, 2, "coins 0000 bullets 02", false),
            ("BlockYellowEmptyItem", "audioBlockEmpty", 9, new string[0], 0, "coins 0000 bullets 02", true),
            ("BlockYellowGet1Coin", "audioGetCoin", 1, new[] { "Coin(Clone) at (12, 1, 0)" }, 1, "coins 0100 bullets 02", true),
            ("BlockYellowGet8Coin", "audioGetCoin", 8, new[] { "Coin(Clone) at (14, 1, 0)" }, 7, "coins 0800 bullets 02", true),
            ("BlockYellowGet1Bullet", "audioShootBullet", 1, new[] { "Bullet(Clone) at (16, 1, 0)" }, 1, "coins 0000 bullets 03", true),
            ("BlockYellowGet5Bullet", "audioShootBullet", 5, new[] { "Bullet(Clone) at (18, 1, 0)" }, 4, "coins 0000 bullets 07", true),
        };
        foreach (var c in cases)
        {
            var hits = Enumerable.Repeat(new[] { "contact Player " + c.block, "wait 0.02" }, 9).SelectMany(hit => hit);
            var screen = Play(new[] { Level1, "wait 0.1" }.Concat(hits).Append("show").ToArray());

            // The newline right after music means no further sound may follow the expected ones.
            Assert.Contains($"sounds: {string.Join(", ", Enumerable.Repeat(c.sound, c.sounds))}, music\n", screen);
            Assert.All(c.clones, clone => Assert.Contains(clone, screen));
            Assert.Equal(c.cloneCount, Regex.Matches(screen, @"\(Clone\) at").Count);
            Assert.Contains("life 03 " + c.hud, screen);
            // Without the single-line option, .* stays on the block's own line, so the usedBlock
            // sprite and visible mark must be on that line.
            if (c.stays)
                Assert.Matches($"  {c.block} at .* sprite usedBlock visible", screen);
            else
                Assert.DoesNotContain($"  {c.block} at", screen);
        }
    }
}

public class PickUpTests : GameTest
{
    [Fact]
    public void CoinsAndBulletsGoAtOnceFragmentsLaterAndAHeartGivesALife()
    {
        // Snapshots fall 0.18 s, 0.28 s, 0.28 s (right after touching the heart), 0.78 s and 2.78
        // s after the three hits.
        var shows = Play(Level1, "wait 0.1", "contact Player BlockRedGet1Coin", "contact Player BlockYellowGet1Bullet",
            "contact Player BlockRedGetHeart", "wait 0.18", "show", "wait 0.1", "show", "contact Player Heart(Clone)", "show",
            "wait 0.5", "show", "wait 2", "show").Split("scene ");

        Assert.Contains("Coin(Clone) at", shows[1]);
        Assert.Contains("Bullet(Clone) at", shows[1]);
        Assert.DoesNotContain("Coin(Clone) at", shows[2]);
        Assert.DoesNotContain("Bullet(Clone) at", shows[2]);
        Assert.Contains("Heart(Clone) at (8, 1, 0) sprite Heart hidden", shows[3]);
        Assert.Contains("HeartParticle at (0, 0, 0) visible", shows[3]);
        Assert.Contains("sounds: audioGetHeart\n", shows[3]);
        Assert.Contains("life 04", shows[4]);
        Assert.DoesNotContain("Heart(Clone) at", shows[4]);
        Assert.Contains("BlockBoken(Clone) at", shows[4]);
        Assert.DoesNotContain("BlockBoken(Clone) at", shows[5]);
    }
}
