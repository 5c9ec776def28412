// Plain stand-in for Unity's built-in components: plain holders for what is drawn or heard
// (sprites, animations, particles, text, sound, GUI), and 2D bodies and box colliders, which
// Host.Frame moves and overlaps; it also calls the animations' events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A blank placeholder with a name and a size in world units.</summary>
    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>A function the clip calls by name on its object's scripts when its time passes.</summary>
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public void AddEvent(AnimationEvent evt) => events.Add(evt);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    /// <summary>Plays its clip for the clip's length; with playAutomatically, whenever it turns on.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically;
        double start, end = -1, sampled;

        public bool isPlaying => Host.now < end;

        public void Play()
        {
            start = Host.now;
            sampled = -1;
            end = Host.now + (clip ? clip.length : 0);
        }

        public void Stop() => end = -1;

        /// <summary>Calls the events whose time the clip has passed since the last frame, as Invoke does.</summary>
        internal void Sample()
        {
            if (!clip || end < 0 || sampled >= clip.length)
                return;
            double time = Math.Min(Host.now - start, clip.length);
            foreach (AnimationEvent e in clip.events.Where(e => e.time > sampled && e.time <= time).ToList())
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    Host.Send(b, e.functionName);
            sampled = time;
        }
    }

    public class Animator : Behaviour
    {
        public string state;
        public double time;

        public void SetTime(double time) => this.time = time;
        public void Play(string stateName) => state = stateName;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public int maxParticles;
        public float emissionRate, startSpeed;
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double end = -1;

        /// <summary>From Play or PlayDelayed until the clip's length has passed.</summary>
        public bool isPlaying => Host.now < end;
        public void Play() => PlayDelayed(0);
        public void PlayDelayed(float delay) => end = Host.now + delay + (clip ? clip.length : 0);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The text of the last label drawn.</summary>
        public static string lastLabel;

        public static void Label(Rect position, string text, GUIStyle style) => lastLabel = text;
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        RigidbodyType2D type = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float gravityScale = 1;

        /// <summary>Only a Dynamic body falls; any other type stops it.</summary>
        public RigidbodyType2D bodyType
        {
            get => type;
            set
            {
                type = value;
                if (value != RigidbodyType2D.Dynamic)
                    velocity = Vector2.zero;
            }
        }

        public bool isKinematic
        {
            get => type == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }
    }

    /// <summary>A box around the object's world position; scale and rotation are not applied.</summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal abstract Vector2 HalfSize { get; }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position + (Vector3)offset, b = other.transform.position + (Vector3)other.offset;
            return Math.Abs(a.x - b.x) < HalfSize.x + other.HalfSize.x && Math.Abs(a.y - b.y) < HalfSize.y + other.HalfSize.y;
        }

        /// <summary>Whether the two overlap now.</summary>
        public bool IsTouching(Collider2D other) =>
            enabled && other.enabled && go.activeInHierarchy && other.go.activeInHierarchy && Overlaps(other);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 HalfSize => new Vector2(size.x / 2, size.y / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 HalfSize => new Vector2(radius, radius);
    }

    public class Collision2D
    {
        public Collider2D collider;

        public Collision2D(Collider2D collider) => this.collider = collider;

        public GameObject gameObject => collider.gameObject;
    }
}
