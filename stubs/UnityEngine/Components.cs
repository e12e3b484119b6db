// Stand-in for the Unity engine (not the engine itself): physics, rendering, sound, animation and camera
// components, art placeholders and inspector attributes. Members marked HOST serve the host's part alone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The velocity is kept, not integrated: positions change only where code or the host sets them.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>A one-unit sprite: centred on the position, as large as the scale.</summary>
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>HOST: every clip started here, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>HOST: whether the source's own clip plays; PlayOneShot leaves it as it is.</summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            played.Add(clip);
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var value) && value;
        public void SetTrigger(string name) => values[name] = true;
    }

    /// <summary>Orthographic; the screen centre is the camera's x and y.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first active object tagged "MainCamera" that has a Camera.</summary>
        public static Camera main => Engine.objects
            .Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c != null);

        private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
                centre.y + (position.y - Screen.height / 2f) * UnitsPerPixel, centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - centre.x) / UnitsPerPixel + Screen.width / 2f,
                (position.y - centre.y) / UnitsPerPixel + Screen.height / 2f, position.z - centre.z);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
