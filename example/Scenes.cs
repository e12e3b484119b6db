// The host's part: the game's scenes, built in code as the editor would have laid them out. Art and
// sound are blank placeholders with names; the digit sprites are named "0" to "9".
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order here is the build order. Register adds the scenes in this sequence, and Program
    /// relies on index 0 being the menu.
    /// </summary>
    public static readonly string[] Names = { "StartGameScene", "Level1", "Level2" };

    /// <summary>
    /// digits[d] is named d.ToString(), and every digit display in every scene shares this one
    /// array.
    /// </summary>
    private static readonly Sprite[] digits = Enumerable.Range(0, 10).Select(d => new Sprite { name = d.ToString() }).ToArray();
    /// <summary>
    /// Holds the objects made active since the last Activate. Activate turns them on in creation
    /// order, then empties the list.
    /// </summary>
    private static readonly List<GameObject> toActivate = new List<GameObject>();

    public static void Register()
    {
        Application.AddScene(Names[0], BuildMenu);
        // Both levels use the same builder, so Level1 and Level2 hold identical content.
        Application.AddScene(Names[1], BuildLevel);
        Application.AddScene(Names[2], BuildLevel);
    }

    private static void BuildMenu()
    {
        MainCamera();
        Make("LevelMenu").AddComponent<LevelController>();
        // Level1 starts unlocked, Level2 locked.
        Entry("Level1Entry", false);
        Entry("Level2Entry", true);
        Audio();
        var ads = Make("Ads").AddComponent<AdmobController>();
        ads.adsUnitId = "menu-interstitial";
        ads.delayTime = 1;
        var logo = Make("Logo");
        Draw(logo, "logo");
        logo.AddComponent<XScaleModifayer>().XMaxSize = 50;
        Activate();
        // Runs after Activate, so the camera and logo are already active when the logo is placed.
        logo.ScreenPlacement(ScreenPosition.UpperMiddle, new Vector2(0, 100));
    }

    private static void BuildLevel()
    {
        MainCamera();
        // The HUD starts before the game controller, which then shows this level's values on it.
        var life = Make("LifeUI").AddComponent<LifeUIController>();
        (life.n0, life.n1, life.sprites) = (Digit(life), Digit(life), digits);
        // The HUD and game-over displays are made with active set true or false. The game-over
        // copies stay inactive until the dialog turns them on.
        var coin = Coins("CoinUI", true);
        var timer = Timer("TimerUI", true);
        var bullet = Make("BulletUI").AddComponent<BulletUIController>();
        (bullet.n0, bullet.n1, bullet.sprites) = (Digit(bullet), Digit(bullet), digits);

        // Given 3 lives, 2 bullets and 80 seconds on the timer. Its HUD and dialog fields are set
        // below, before any Awake runs.
        var game = Make("GameController").AddComponent<MainGameController>();
        (game.healthAmount, game.bulletAmount, game.gameTimer) = (3, 2, 80);
        (game.lifeController, game.coinController, game.timerController, game.bulletController) = (life, coin, timer, bullet);
        // All the dialog parts start inactive. Show finds them by these names, so renaming one
        // breaks its output.
        game.gameOverDialog = Make("GameOverDialog", active: false);
        game.txtLevelFailed = Make("TxtLevelFailed", active: false);
        game.txtLevelCompleted = Make("TxtLevelCompleted", active: false);
        (game.star1, game.star2, game.star3) = (Make("Star1", active: false), Make("Star2", active: false), Make("Star3", active: false));
        game.timerGameOverController = Timer("GameOverTimerUI", false);
        game.coinGameOverController = Coins("GameOverCoinUI", false);
        game.homeButton = Make("HomeButton", active: false);
        game.replayButoon = Make("ReplayButton", active: false);
        game.playButton = Make("PlayButton", active: false);
        game.gameObject.AddComponent<AdmobGamePlay>().adsUnitId = "level-interstitial";
        Audio();

        // Prefabs: inactive, never running themselves; Instantiate makes live clones.
        var blockBoken = Prefab("BlockBoken");
        // Prefabs never enter toActivate, so they stay inactive at x 0 and only their clones run.
        blockBoken.AddComponent<BlockBokenController>();
        var coinPrefab = Prefab("Coin");
        coinPrefab.AddComponent<CoinController>();
        var heart = Prefab("Heart");
        // The particle object is made inactive and is not in toActivate.
        heart.AddComponent<HeartController>().heartParticle = Make("HeartParticle", active: false);
        Collider(heart, true);
        var bulletPrefab = Prefab("Bullet");
        bulletPrefab.AddComponent<BulletController>();
        var bulletShoot = Prefab("BulletShoot", "BulletShoot");
        bulletShoot.AddComponent<ShootBulletController>();
        bulletShoot.AddComponent<Rigidbody2D>();
        Collider(bulletShoot, true);

        // Player and Foot are separate objects, both at x 0 with different tags. Foot is not
        // parented to the player.
        var player = Make("Player", 0, "BodyCharacter");
        player.AddComponent<PlayerController>().bulletShoot = bulletShoot;
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        Draw(player, "player");
        Collider(player, false);
        player.AddComponent<CameraFollow>().deadZone = 3;
        Collider(Make("Foot", 0, "FootCharacter"), false);

        // x is raised before each use, so the first block sits at 4. The eight block types land at
        // 4, 6, …, 18, clear of the enemy at 22.
        float x = 2;
        foreach (BlockType type in Enum.GetValues(typeof(BlockType)))
        {
            var block = Make(type.ToString(), x += 2);
            var controller = block.AddComponent<BlockController>();
            controller.blockType = type;
            (controller.blockBoken, controller.coin, controller.heart, controller.bullet) = (blockBoken, coinPrefab, heart, bulletPrefab);
            // A one-sprite array whose sprite is named "usedBlock".
            controller.spriteBlockYellow = new[] { new Sprite { name = "usedBlock" } };
            Draw(block, type.ToString());
            Collider(block, true);
        }

        var enemy = Creature("Enemy", 22);
        enemy.AddComponent<EnemyController>().direction = StartDirection.MoveLeft;
        var head = Make("EnemyHead", 22, "EnemyHead");
        var headController = head.AddComponent<EnemyHeadController>();
        // Both fields point at the same enemy object.
        headController.enemy = headController.enemyChild = enemy;
        // The head's renderer starts disabled, so Show lists the head as hidden.
        Draw(head, "enemyDead").enabled = false;
        Collider(head, true);
        // Creatures are tagged Enemy and get a sprite, a Rigidbody2D and a trigger collider.
        Creature("Fish", 26).AddComponent<FishController>().direction = FishDirection.MoveLeft;
        Creature("Bird", 30).AddComponent<GreenBirdController>().direction = GreenBirdDirection.MoveLeft;
        var wood = Make("Wood", 34);
        wood.AddComponent<WoodController>().direction = StartDirection.MoveLeft;
        wood.AddComponent<Rigidbody2D>();
        Collider(wood, false);
        // The wall is a trigger; the floor at x 0 is a solid collider.
        Collider(Make("Wall", 38, "Wall"), true);
        Collider(Make("Floor", 0, "Floor"), false);
        var water = Make("Water", 42, "Water");
        water.AddComponent<WaterController>();
        Collider(water, true);
        var door = Make("Door", 46);
        door.AddComponent<DoorController>();
        Collider(door, true);
        // Everything made active in this build is turned on here, in creation order.
        Activate();
    }

    /// <summary>Objects are made inactive, so that their fields are set before Awake; Activate turns them on in order.</summary>
    private static GameObject Make(string name, float x = 0, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        // Deactivated before any component is added, so fields can be set first. An object left
        // out of toActivate stays off.
        made.SetActive(false);
        made.transform.position = new Vector3(x, 0, 0);
        if (active)
            toActivate.Add(made);
        return made;
    }

    private static void Activate()
    {
        foreach (var made in toActivate)
            made.SetActive(true);
        // Emptied so the next scene's Activate turns on only that scene's objects.
        toActivate.Clear();
    }

    private static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = Make(name, 0, tag, false);
        Draw(prefab, name);
        return prefab;
    }

    private static GameObject Creature(string name, float x)
    {
        var creature = Make(name, x, "Enemy");
        Draw(creature, name);
        creature.AddComponent<Rigidbody2D>();
        Collider(creature, true);
        return creature;
    }

    private static void MainCamera()
    {
        var camera = Make("1_MainCamera", 0, "MainCamera");
        // Make placed the camera at z 0; it is moved back to z -10 here.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
    }

    private static void Entry(string name, bool locked)
    {
        // Each entry's four buttons and doors are separate active objects, named with the entry's
        // name as a prefix.
        var entry = Make(name).AddComponent<UnlockButtonController>();
        entry.LockLevel = locked;
        entry.PlayButton = Make(name + "PlayButton");
        entry.UnlockButton = Make(name + "UnlockButton");
        entry.UnlockDoor = Make(name + "OpenDoor");
        entry.LockDoor = Make(name + "LockedDoor");
    }

    /// <summary>The effects' source survives scene loads, as AudioEffect has it; the music is the scene's own.</summary>
    private static void Audio()
    {
        var audio = Make("Audio");
        audio.AddComponent<AudioSource>();
        var music = Make("Music");
        music.AddComponent<AudioSource>();
        // Every clip field gets a placeholder named after the field.
        foreach (MonoBehaviour owner in new MonoBehaviour[] { audio.AddComponent<AudioEffect>(), music.AddComponent<AudioMusic>() })
            foreach (var field in owner.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                field.SetValue(owner, new AudioClip { name = field.Name });
    }

    private static CoinUIController Coins(string name, bool active)
    {
        // Each Digit call adds another Image to the same object. The tuple's left-to-right order
        // therefore makes n0 the first added.
        var coins = Make(name, 0, "Untagged", active).AddComponent<CoinUIController>();
        (coins.n0, coins.n1, coins.n2, coins.n3, coins.sprites) = (Digit(coins), Digit(coins), Digit(coins), Digit(coins), digits);
        return coins;
    }

    private static TimerUIController Timer(string name, bool active)
    {
        // Five images on one object; n2 is the separator between minutes and seconds.
        var timer = Make(name, 0, "Untagged", active).AddComponent<TimerUIController>();
        (timer.n0, timer.n1, timer.n2, timer.n3, timer.n4, timer.sprites) = (Digit(timer), Digit(timer), Digit(timer), Digit(timer), Digit(timer), digits);
        // The separator gets its own ":" sprite. Show prints n0n1:n3n4 and skips it.
        timer.n2.sprite = new Sprite { name = ":" };
        return timer;
    }

    /// <summary>One digit image, on the display's own object.</summary>
    private static Image Digit(MonoBehaviour display) => display.gameObject.AddComponent<Image>();

    private static SpriteRenderer Draw(GameObject target, string name)
    {
        var renderer = target.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = name };
        return renderer;
    }

    private static void Collider(GameObject target, bool trigger)
    {
        // A true trigger makes Physics2D.Contact send trigger messages instead of collision
        // messages.
        target.AddComponent<BoxCollider2D>().isTrigger = trigger;
    }
}
