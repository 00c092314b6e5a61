// Stand-in for the Unity engine: the host's part, the player around the game. It runs frames,
// puts a finger on objects, serves resources and Java classes, and clears the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        class Finger
        {
            public GameObject target;
            public PointerEventData data;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
        internal static readonly Dictionary<string, object> javaClasses = new Dictionary<string, object>();
        static readonly List<Finger> fingers = new List<Finger>();
        static GameObject assetRoot;
        internal static int frameCount;

        /// <summary>One frame: pending Start, physics, Update, due Invokes and coroutines, animation
        /// events, then the frame's destroys.</summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            MonoBehaviour[] running = behaviours.Where(b => b.started).ToArray();
            foreach (MonoBehaviour b in running) if (b.isActiveAndEnabled) b.Send("FixedUpdate");
            foreach (Rigidbody2D body in All<Rigidbody2D>()) body.Simulate(deltaTime);
            foreach (MonoBehaviour b in running) if (b.isActiveAndEnabled) b.Send("Update");
            foreach (Pending due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Remove(due)) continue;
                if (due.target != null) due.target.Send(due.method);
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                foreach (Coroutine c in b.coroutines.ToArray())
                {
                    if (c.frame >= frameCount || Time.time < c.resumeAt || !b.coroutines.Contains(c)) continue;
                    try { c.Step(b); }
                    catch (Exception e) { b.coroutines.Remove(c); Debug.LogError(e); }
                }
            }
            foreach (Animator animator in All<Animator>()) animator.Advance(deltaTime);
            EndFrame();
            Input.down = Input.up = false;
        }

        /// <summary>Frames of 1/60 s until that much game time has passed.</summary>
        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60 - 1e-3); i > 0; i--) Frame();
        }

        /// <summary>A tap: down, up, click and, as the finger lifts, exit, each to the first object from
        /// the target up its parents that handles it. Hits only an active target with an enabled
        /// collider or UI graphic.</summary>
        public static bool Tap(GameObject target, Vector3? at = null)
        {
            if (!Hits(target)) return false;
            PointerEventData data = Pointer(target, at);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerExitHandler);
            Input.down = Input.up = true;
            EndFrame();
            return true;
        }

        /// <summary>A finger goes down on the target and stays there until Release.</summary>
        public static bool Press(GameObject target, Vector3? at = null)
        {
            if (!Hits(target)) return false;
            var finger = new Finger { target = target, data = Pointer(target, at) };
            fingers.Add(finger);
            ExecuteEvents.ExecuteHierarchy(target, finger.data, ExecuteEvents.pointerDownHandler);
            Input.down = true;
            EndFrame();
            return true;
        }

        /// <summary>The finger pressed on the target goes up (the up event goes to the pressed object
        /// even where the finger has moved), then clicks, and exit follows as the finger lifts.</summary>
        public static bool Release(GameObject target, Vector3? at = null)
        {
            Finger finger = fingers.Find(f => f.target == target);
            if (finger == null) return false;
            fingers.Remove(finger);
            if (at.HasValue) Input.mousePosition = finger.data.position = at.Value;
            ExecuteEvents.ExecuteHierarchy(target, finger.data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(target, finger.data, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.ExecuteHierarchy(target, finger.data, ExecuteEvents.pointerExitHandler);
            Input.up = true;
            EndFrame();
            return true;
        }

        /// <summary>A finger goes down on the target, drags to a world point over the given time (a
        /// drag event and a frame each 1/60 s), and goes up there.</summary>
        public static bool Drag(GameObject target, Vector3 to, float seconds = 0.3f)
        {
            if (!Hits(target)) return false;
            Vector3 from = target.transform.position;
            PointerEventData data = Pointer(target, from);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            Input.down = true;
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.beginDragHandler);
            int steps = Math.Max(1, (int)Math.Round(seconds * 60));
            for (int i = 1; i <= steps; i++)
            {
                Input.mousePosition = data.position = Vector3.Lerp(from, to, (float)i / steps);
                ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.dragHandler);
                Frame();
            }
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.endDragHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            Input.up = true;
            EndFrame();
            return true;
        }

        /// <summary>An asset for Resources.Load. A GameObject is kept under an inactive root, so nothing
        /// on it runs; Instantiate makes an active copy.</summary>
        public static void AddResource(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                if (assetRoot == null)
                {
                    assetRoot = new GameObject("Resources");
                    assetRoot.SetActive(false);
                }
                go.transform.SetParent(assetRoot.transform, false);
            }
            Resources.assets[path] = asset;
        }

        /// <summary>A Java class as the device would hold it: the object's public fields, properties
        /// and methods are the class's statics.</summary>
        public static void AddJavaClass(string name, object statics) => javaClasses[name] = statics;

        /// <summary>An animation event: when the animator's state reaches that time, the function is
        /// called by name on the animator's object, with the argument if it takes one.</summary>
        public static void AddAnimationEvent(Animator animator, string state, float time, string function, object argument = null) =>
            animator.events.Add((state, time, function, argument));

        /// <summary>An empty scene: every object destroyed; resources, Java classes, time and input cleared.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            fingers.Clear();
            javaClasses.Clear();
            Resources.assets.Clear();
            Time.time = 0;
            Input.acceleration = Input.mousePosition = Vector3.zero;
            Input.down = Input.up = false;
        }

        static bool Hits(GameObject target) =>
            target != null && target.activeInHierarchy &&
            target.GetComponents<Behaviour>().Any(c => c.enabled && (c is Collider2D || c is UI.Graphic || c is UI.Button));

        static PointerEventData Pointer(GameObject target, Vector3? at)
        {
            Vector3 point = at ?? target.transform.position;
            Input.mousePosition = point;
            return new PointerEventData { position = point, pointerCurrentRaycast = new RaycastResult { gameObject = target } };
        }

        internal static IEnumerable<T> All<T>() where T : Component =>
            objects.ToArray().SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToArray();

        static void EndFrame()
        {
            foreach (var item in destroyQueue.Where(d => d.due <= Time.time).ToArray())
            {
                destroyQueue.Remove(item);
                if (item.obj is GameObject go) go.DestroyNow();
                else if (item.obj is Component c)
                {
                    c.DestroyNow();
                    c.gameObject.components.Remove(c);
                }
            }
        }
    }
}
