using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{

    [Fact]
    public void HudCountsDownFromTheGameTimer()
    {
        Engine.Reset();
        var digits = Enumerable.Range(0, 10).Select(d => new Sprite { name = d.ToString() }).ToArray();
        var hud = new GameObject("HUD");
        var life = hud.AddComponent<LifeUIController>();
        var coin = hud.AddComponent<CoinUIController>();
        var timer = hud.AddComponent<TimerUIController>();
        var bullet = hud.AddComponent<BulletUIController>();
        life.sprites = coin.sprites = timer.sprites = bullet.sprites = digits;
        life.n0 = hud.AddComponent<Image>(); life.n1 = hud.AddComponent<Image>();
        timer.n0 = hud.AddComponent<Image>(); timer.n1 = hud.AddComponent<Image>();
        timer.n3 = hud.AddComponent<Image>(); timer.n4 = hud.AddComponent<Image>();
        var holder = new GameObject("GameController");
        holder.SetActive(false);
        var game = holder.AddComponent<MainGameController>();
        game.healthAmount = 3;
        game.gameTimer = 80;
        game.lifeController = life; game.coinController = coin; game.timerController = timer; game.bulletController = bullet;
        holder.SetActive(true);

        Engine.Run(3);

        Assert.Equal("0117", string.Concat(new[] { timer.n0, timer.n1, timer.n3, timer.n4 }.Select(i => i.sprite.name)));
        Assert.Equal("03", life.n0.sprite.name + life.n1.sprite.name);
    }
}
