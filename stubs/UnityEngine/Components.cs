// Stand-in for the Unity engine: renderers, animator, particles, colliders, rigidbody and audio.
// Nothing is drawn and no sound is output: their state is kept so the game's code can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public void SetVector(string name, Vector4 value) => vectors[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [NonSerialized] private Material instance;

        public Material material => instance ?? (instance = new Material());
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipY;
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) => state == name;
    }

    /// <summary>Plays named states in game time; the host adds the events of a state
    /// (Host.AddAnimationEvent), sent by name to the object when the state reaches their time.</summary>
    public class Animator : Behaviour
    {
        internal string state;
        internal float stateTime;
        internal bool playing = true;
        // Copied to every instance, as the clip that holds them is shared in Unity.
        internal List<(string state, float time, string function, object argument)> events = new List<(string, float, string, object)>();

        public void Play(string stateName) => PlayInFixedTime(stateName);

        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity)
        {
            state = stateName;
            stateTime = fixedTime > 0 ? fixedTime : 0f;
            playing = true;
        }

        public void Stop() => playing = false;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state };

        internal void Advance(float deltaTime)
        {
            if (!playing || state == null || !isActiveAndEnabled) return;
            float from = stateTime;
            stateTime += deltaTime;
            string current = state;
            foreach (var e in events.ToArray())
            {
                if (e.state == current && e.time >= from && e.time < stateTime && state == current && !destroyed)
                {
                    foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>()) b.Send(e.function, e.argument);
                }
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    /// <summary>A unit box scaled with its object, never turned.</summary>
    public class Collider2D : Behaviour
    {
        /// <summary>How close the two boxes' centres may come on each axis before they overlap.</summary>
        internal Vector3 Reach(Collider2D other)
        {
            Vector3 a = transform.lossyScale, b = other.transform.lossyScale;
            return new Vector3(Mathf.Abs(a.x) + Mathf.Abs(b.x), Mathf.Abs(a.y) + Mathf.Abs(b.y)) / 2;
        }

        /// <summary>Whether this box, with its object at that point, overlaps the other (touching does not).</summary>
        internal bool Overlaps(Vector3 at, Collider2D other)
        {
            Vector3 reach = Reach(other), d = at - other.transform.position;
            return Mathf.Abs(d.x) < reach.x - 1e-4f && Mathf.Abs(d.y) < reach.y - 1e-4f;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    /// <summary>Forces and gravity move the body each frame unless it is kinematic. With an enabled
    /// collider it stops, on each axis, at the enabled colliders of other objects that it would move
    /// into (but may leave one it starts inside); no rotation, bounce or friction.</summary>
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float gravityScale = 1f;
        private Vector2 velocity;
        [NonSerialized] private Vector2 force;

        public void AddForce(Vector2 f) => force += f;

        internal void Simulate(float deltaTime)
        {
            if (isKinematic || !gameObject.activeInHierarchy) { force = Vector2.zero; return; }
            velocity += (new Vector2(0, -9.81f) * gravityScale + force) * deltaTime;
            force = Vector2.zero;
            Collider2D own = GetComponent<Collider2D>();
            var others = new List<Collider2D>();
            if (own != null && own.enabled)
                foreach (Collider2D c in Host.All<Collider2D>()) if (c.gameObject != gameObject && c.isActiveAndEnabled) others.Add(c);
            Vector3 Move(Vector3 from, Vector3 axis, ref float speed)
            {
                float step = speed * deltaTime;
                Vector3 to = from + axis * step;
                foreach (Collider2D other in others)
                {
                    if (own.Overlaps(from, other) || !own.Overlaps(to, other)) continue;
                    float edge = Vector3.Dot(other.transform.position, axis) - Math.Sign(step) * Vector3.Dot(own.Reach(other), axis);
                    to += axis * (edge - Vector3.Dot(to, axis));
                    speed = 0;
                }
                return to;
            }
            Vector3 position = Move(transform.position, new Vector3(1, 0), ref velocity.x);
            transform.position = Move(position, Vector3.up, ref velocity.y);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Playing writes "sound: name" to the log, so a run shows what was heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        [NonSerialized] private float endTime = -1f;

        public bool isPlaying => Time.time < endTime;

        public void Play()
        {
            if (clip == null) return;
            endTime = Time.time + clip.length / Mathf.Abs(pitch);
            Debug.Log("sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot == null) return;
            endTime = Mathf.Max(endTime, Time.time + oneShot.length);
            Debug.Log("sound: " + oneShot.name);
        }
    }
}
