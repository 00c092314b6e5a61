// Stand-in for the Unity engine: MonoBehaviour, whose messages (Awake, OnEnable, Start, Update,
// FixedUpdate, OnDisable, OnDestroy) are found by name, with Invoke and coroutines in game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] private bool onEnableSent;
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && !onEnableSent && !destroyed && gameObject.activeInHierarchy)
            {
                onEnableSent = true;
                Send("OnEnable");
            }
        }

        internal void Deactivate()
        {
            coroutines.Clear();
            if (!onEnableSent) return;
            onEnableSent = false;
            Send("OnDisable");
        }

        /// <summary>Calls the method of that name, private or public, if the class has one.</summary>
        internal object Send(string message, params object[] args)
        {
            MethodInfo m = Find(GetType(), message);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine) StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a message is logged and the frame goes on.
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
                }
            }
            return methods[(type, name)] = found;
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time });
        }

        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.target == this);

        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        /// <summary>
        /// If no method has that name, Find gives null and this line throws. Unity instead logs an
        /// error and starts no coroutine.
        /// </summary>
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Find(GetType(), methodName).Invoke(this, null));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            coroutine.Step(this);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;

        /// <summary>Runs the routine to its next yield: null waits a frame, WaitForSeconds game time.</summary>
        internal void Step(MonoBehaviour owner)
        {
            if (!routine.MoveNext())
            {
                owner.coroutines.Remove(this);
                return;
            }
            frame = Host.frameCount;
            // Any other yielded value, a Coroutine included, is treated like null: it resumes from
            // the current time. Unity waits for a yielded coroutine to finish first.
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
