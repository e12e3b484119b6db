using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void HudCountsDownFromTheGameTimer()
    {
        var screen = Play(Level1, "wait 3", "show");

        Assert.Contains("life 03 coins 0000 bullets 02 time 01:17", screen);
    }
}
