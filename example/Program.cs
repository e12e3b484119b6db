// The start: registers the scenes, loads StartGameScene and turns typed commands, one a line, into key
// presses, button clicks, contacts, moves and time, as the engine and its player would.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Counts interstitial ads reported as opened since the last Run began; Run sets it back to 0
    /// and Show prints it.
    /// </summary>
    private static int adsOpened;
    /// <summary>
    /// Set by Run. Show and the per-line error messages write here.
    /// </summary>
    private static TextWriter output;

    static Program()
    {
        // Runs once, before Main or Run, so the scenes are in the build list before the first
        // LoadLevel. Their build indices follow the order of Scenes.Names.
        Scenes.Register();
    }

    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>Starts afresh at StartGameScene and runs the commands until the input ends.</summary>
    public static void Run(TextReader input, TextWriter writer)
    {
        output = writer;
        // Clears every object, including those kept across loads. It also clears stored
        // preferences and pending keys, so each Run starts from the same state.
        Engine.Reset();
        adsOpened = 0;
        // Must come after Reset. Reset destroys the previous ad controller, and the instance
        // getter then makes a new one, so a listener added earlier would be lost.
        SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", () => adsOpened++);
        // No frame is running yet, so the menu scene is built at once.
        Application.LoadLevel(Scenes.Names[0]);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Empty entries are dropped, so doubled spaces are harmless. A blank line gives no
            // words and is skipped below.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                    Execute(words);
            }
            catch (Exception e)
            {
                // Any failure is reported and the run goes on with the next line. This covers a
                // missing word, a bad number, an unknown key or an unknown object name.
                output.WriteLine($"error: {line}: {e.Message}");
            }
        }
    }

    private static void Execute(string[] words)
    {
        switch (words[0])
        {
            // The key counts as down during the next frame only, so a wait is needed before its
            // effect shows.
            case "press": Input.Press(Enum.Parse<KeyCode>(words[1])); break;
            case "release": Input.Release(Enum.Parse<KeyCode>(words[1])); break;
            // Calls the named method on the object. The optional fourth word is passed as a string
            // argument, and null is passed without it.
            case "click": Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
            case "contact": Physics2D.Contact(Find(words[1]), Find(words[2])); break;
            case "move":
                var moved = Find(words[1]).transform;
                // Only x and y are set; z is kept as it was.
                moved.position = new Vector3(Number(words[2]), Number(words[3]), moved.position.z);
                break;
            // Runs Round(seconds / 0.02) frames: "wait 1" runs 50 frames, and "wait 0.01" rounds
            // to 0 frames.
            case "wait": Engine.Run(Number(words[1])); break;
            case "show": Show(); break;
            default: throw new ArgumentException("unknown command; use press, release, click, contact, move, wait or show");
        }
    }

    /// <summary>
    /// A missing object becomes an error that names it, instead of a null passed further on.
    /// </summary>
    private static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no object named '{name}'");

    /// <summary>
    /// Invariant culture, so "1.5" parses the same whatever the machine's locale.
    /// </summary>
    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Finds inactive objects too.</summary>
    private static GameObject Named(string name) => GameObject.All.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// One character per image: its sprite's name, or "-" when it has none. Sprites named "0" and
    /// "7" give "07".
    /// </summary>
    private static string Digits(params Image[] images) => string.Concat(images.Select(i => i.sprite?.name ?? "-"));

    /// <summary>What the screen would show: the HUD, the dialog, every live object, the sounds since the last show.</summary>
    private static void Show()
    {
        // loadedLevel indexes Names, because the scenes were added in that order.
        output.WriteLine("scene " + Scenes.Names[Application.loadedLevel]);
        // Only level scenes have a LifeUI. In the menu this is null and the HUD line is skipped;
        // when it exists, the other HUD objects are looked up without checks.
        var life = Named("LifeUI")?.GetComponent<LifeUIController>();
        if (life != null)
        {
            var coin = Named("CoinUI").GetComponent<CoinUIController>();
            var bullet = Named("BulletUI").GetComponent<BulletUIController>();
            var timer = Named("TimerUI").GetComponent<TimerUIController>();
            output.WriteLine($"life {Digits(life.n0, life.n1)} coins {Digits(coin.n0, coin.n1, coin.n2, coin.n3)} " +
                $"bullets {Digits(bullet.n0, bullet.n1)} time {Digits(timer.n0, timer.n1)}:{Digits(timer.n3, timer.n4)}");
        }
        // The dialog line is printed only while the dialog object itself is active.
        if (Named("GameOverDialog")?.activeSelf == true)
        {
            var coin = Named("GameOverCoinUI").GetComponent<CoinUIController>();
            var timer = Named("GameOverTimerUI").GetComponent<TimerUIController>();
            output.WriteLine($"dialog {(Named("TxtLevelCompleted").activeSelf ? "completed" : "failed")} " +
                $"stars {new[] { "Star1", "Star2", "Star3" }.Count(s => Named(s).activeSelf)} " +
                $"coins {Digits(coin.n0, coin.n1, coin.n2, coin.n3)} time {Digits(timer.n0, timer.n1)}:{Digits(timer.n3, timer.n4)} " +
                $"buttons {string.Join(" ", new[] { "HomeButton", "ReplayButton", "PlayButton" }.Where(b => Named(b).activeSelf))}");
        }
        foreach (var shown in GameObject.All)
        {
            var body = shown.GetComponent<Rigidbody2D>();
            var renderer = shown.GetComponent<SpriteRenderer>();
            var source = shown.GetComponent<AudioSource>();
            // Turn about the y axis, in degrees. For a pure y rotation the quaternion is (0,
            // sin(a/2), 0, cos(a/2)), so a flip with y = 1 and w = 0 gives 2 × 90 = 180.
            var turn = 2 * Math.Atan2(shown.transform.rotation.y, shown.transform.rotation.w) * 180 / Math.PI;
            output.WriteLine($"  {shown.name} at {shown.transform.position}" +
                (Math.Abs(turn) > 0.5 ? $" turned {turn:0}" : "") +
                (body != null ? $" velocity {body.velocity}" : "") +
                (renderer != null ? $" sprite {renderer.sprite?.name}" : "") +
                (renderer != null && renderer.color.a != 1 ? $" alpha {renderer.color.a:0.##}" : "") +
                (shown.activeSelf && renderer?.enabled != false ? " visible" : " hidden") +
                (source?.isPlaying == true ? " playing " + source.clip.name : ""));
        }
        // Every clip recorded on every source is listed, then cleared, so each show lists only the
        // sounds since the previous one.
        var sources = GameObject.All.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null).ToList();
        output.WriteLine("sounds: " + string.Join(", ", sources.SelectMany(s => s.played).Select(c => c?.name)));
        sources.ForEach(s => s.played.Clear());
        output.WriteLine($"ads opened {adsOpened}");
        // Prints "unset" when the preference has never been stored.
        output.WriteLine($"UnlockAll {PlayerPrefs.GetString("UnlockAll", "unset")}");
    }
}
