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
        [NonSerialized] internal List<(string state, float time, string function)> events = new List<(string, float, string)>();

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
                    foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>()) b.Send(e.function);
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

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    /// <summary>No collisions: forces and gravity move the body each frame unless it is kinematic.</summary>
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
            transform.position += (Vector3)(velocity * deltaTime);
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
