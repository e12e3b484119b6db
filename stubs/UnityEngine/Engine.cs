// Stand-in for the Unity engine (not the engine itself): the frame loop, coroutines, Invoke, time, keys,
// scenes, stored preferences and contacts. Members marked HOST serve the host's part alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>HOST: runs frames of 0.02 s.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 s of unscaled time, while Unity's frame length varies.
        /// </summary>
        public const double FrameTime = 0.02;
        // Waits are due within this margin, so that float delays and summed frames never lose a tick.
        private const double Margin = 1e-5;

        internal class Pending { public MonoBehaviour owner; public string method; public double due; public float rate; }
        private class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; public bool done; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        private static readonly List<Routine> routines = new List<Routine>();
        internal static double time;
        private static int frame;
        internal static bool inFrame;
        internal static int sceneToLoad = -1;

        public static void Run(float seconds)
        {
            for (long n = (long)Math.Round(seconds / FrameTime); n > 0; n--)
                Frame();
        }

        /// <summary>HOST: removes every object, wait and stored preference, as a fresh start does.</summary>
        public static void Reset()
        {
            Clear(true);
            Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Input.Clear();
            sceneToLoad = -1;
        }

        private static void Frame()
        {
            inFrame = true;
            frame++;
            foreach (var behaviour in Behaviours(false))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            if (Time.timeScale > 0)
            {
                // Exactly one FixedUpdate runs each frame, and scaled time advances by 0.02 ×
                // timeScale. Unity instead runs as many fixed steps as elapsed time needs, which
                // can be zero or several in a frame.
                time += FrameTime * Time.timeScale;
                foreach (var behaviour in Behaviours(true))
                    behaviour.Call("FixedUpdate");
            }
            foreach (var pending in invokes.Where(p => time + Margin >= p.due).ToList())
            {
                if (pending.rate > 0)
                    pending.due += pending.rate;
                else
                    invokes.Remove(pending);
                pending.owner.Call(pending.method);
            }
            foreach (var behaviour in Behaviours(true))
                behaviour.Call("Update");
            foreach (var routine in routines.Where(r => r.frame < frame && time + Margin >= r.due).ToList())
                if (!routine.done)
                    Step(routine);
            routines.RemoveAll(r => r.done);
            Input.Clear();
            Remove(doomed.ToList());
            inFrame = false;
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                Application.Load(index);
            }
        }

        /// <summary>Enabled, awoken behaviours on active objects, started or not yet, in creation order.</summary>
        private static List<MonoBehaviour> Behaviours(bool started) => objects.ToList()
            .Where(o => o.activeSelf)
            .SelectMany(o => o.components.OfType<MonoBehaviour>())
            .Where(b => b.enabled && b.awoken && b.started == started)
            .ToList();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body == null)
                return;
            var routine = new Routine { owner = owner, body = body };
            Step(routine);
            if (!routine.done)
                routines.Add(routine);
        }

        private static void Step(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            routine.done = !more;
            routine.frame = frame;
            routine.due = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void Clear(bool all)
        {
            Remove(objects.Where(o => all || !o.kept).ToList());
        }

        private static void Remove(List<GameObject> gone)
        {
            foreach (var o in gone)
            {
                o.destroyed = true;
                objects.Remove(o);
                doomed.Remove(o);
            }
            foreach (var routine in routines.Where(r => r.owner.gameObject.destroyed))
                routine.done = true;
            routines.RemoveAll(r => r.done);
            invokes.RemoveAll(p => p.owner.gameObject.destroyed);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>0 stops scaled time: FixedUpdate, WaitForSeconds and Invoke wait.</summary>
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only these four keys exist here, unlike Unity's full KeyCode list.
    /// </summary>
    public enum KeyCode { LeftArrow, RightArrow, Space, Return }

    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>HOST: GetKeyDown is true in the next frame only.</summary>
        public static void Press(KeyCode key) => down.Add(key);

        /// <summary>HOST: GetKeyUp is true in the next frame only.</summary>
        public static void Release(KeyCode key) => up.Add(key);

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and emptied by Reset, whereas Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
    }

    public static class Application
    {
        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        public static int loadedLevel { get; private set; } = -1;

        /// <summary>HOST: adds a scene to the build list; its index is the order added.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadLevel(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
                Console.Error.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
            else
                LoadLevel(index);
        }

        /// <summary>Happens at the end of the frame, or at once when no frame is running.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= scenes.Count)
                Console.Error.WriteLine($"Scene with build index {index} couldn't be loaded because it has not been added to the build settings.");
            else if (Engine.inFrame)
                Engine.sceneToLoad = index;
            else
                Load(index);
        }

        internal static void Load(int index)
        {
            Engine.Clear(false);
            loadedLevel = index;
            scenes[index].build();
        }
    }

    /// <summary>HOST: physics is not rebuilt; the host says which objects touched.</summary>
    public static class Physics2D
    {
        public static void Contact(GameObject a, GameObject b)
        {
            var colliderA = a.components.OfType<Collider2D>().FirstOrDefault(c => c.enabled);
            var colliderB = b.components.OfType<Collider2D>().FirstOrDefault(c => c.enabled);
            // Unlike Unity, neither object needs a Rigidbody2D for the messages to be sent.
            if (colliderA == null || colliderB == null)
                return;
            if (colliderA.isTrigger || colliderB.isTrigger)
            {
                a.SendMessage("OnTriggerEnter2D", colliderB);
                b.SendMessage("OnTriggerEnter2D", colliderA);
            }
            else
            {
                a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
                b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
            }
        }
    }
}
