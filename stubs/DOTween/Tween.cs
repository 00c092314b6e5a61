// A small replacement for DOTween (DG.Tweening): tweens that advance in the engine's game time from a
// hidden MonoBehaviour's Update. A tween reads its start value when it starts (after its delay),
// calls OnStart then, lands exactly on its end value and then calls OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, OutExpo }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, waited, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onStart, onComplete;
        internal bool started, playing = true;
        internal bool active = true;

        internal abstract void Startup();
        internal abstract void Apply(float t);
        internal abstract void ApplyStart();

        internal void Update(float deltaTime)
        {
            if (target is UnityEngine.Object o && o == null) { active = false; return; }
            if (!playing) return;
            if (!started)
            {
                waited += deltaTime;
                if (waited < delay) return;
                deltaTime = waited - delay;
                started = true;
                Startup();
                DOTween.Call(onStart);
                if (!active) return;
            }
            elapsed += deltaTime;
            if (loops >= 0 && elapsed >= duration * loops)
            {
                active = false;
                if (loopType == LoopType.Yoyo && loops % 2 == 0) ApplyStart(); else Apply(1f);
                DOTween.Call(onComplete);
                return;
            }
            int loop = duration > 0 ? (int)(elapsed / duration) : 0;
            float t = duration > 0 ? (elapsed - loop * duration) / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            Apply(Evaluate(t));
        }

        float Evaluate(float t) => ease == Ease.OutExpo ? (t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t)) : 1f - (1f - t) * (1f - t);

        public void Kill(bool complete = false)
        {
            if (!active) return;
            active = false;
            if (complete)
            {
                if (!started) Startup();
                Apply(1f);
                DOTween.Call(onComplete);
            }
        }

        public void Play() => playing = true;

        /// <summary>Back to its start value and its delay, playing again.</summary>
        public void Restart()
        {
            if (started) ApplyStart();
            started = false;
            waited = elapsed = 0f;
            playing = true;
            // A tween that was killed or has completed is added back here and plays again. In
            // DOTween, a killed tween can no longer be restarted, and that includes one
            // auto-killed on completion.
            if (!active)
            {
                active = true;
                DOTween.Add(this);
            }
        }
    }

    public class Tweener : Tween
    {
        internal Action startup, applyStart;
        internal Action<float> apply;

        internal override void Startup() => startup();
        internal override void Apply(float t) => apply(t);
        internal override void ApplyStart() => applyStart();
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        /// <summary>-1 loops for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        internal static void Add(Tween tween)
        {
            if (updater == null)
            {
                tweens.Clear();
                updater = new GameObject("[DOTween]").AddComponent<DOTweenUpdater>();
            }
            tweens.Add(tween);
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.active) tween.Update(deltaTime);
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal static void Call(TweenCallback callback)
        {
            // As DOTween does, an error in a callback is logged and the tweens go on.
            try { callback?.Invoke(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        /// <summary>Kills every tween of that target; a killed tween calls no OnComplete.</summary>
        public static int Kill(object target, bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.active && Equals(tween.target, target))
                {
                    tween.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        internal static Tweener To<T>(object target, Func<T> getter, Action<T> setter, Func<T, T> end, Func<T, T, float, T> lerp, float duration)
        {
            T from = default, to = default;
            var tween = new Tweener { target = target, duration = duration };
            tween.startup = () => { from = getter(); to = end(from); };
            tween.apply = t => setter(t >= 1f ? to : lerp(from, to, t));
            tween.applyStart = () => setter(from);
            Add(tween);
            return tween;
        }
    }

    class DOTweenUpdater : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);
    }
}

namespace DG.Tweening.Plugins
{
    /// <summary>Files import this namespace; the game uses none of its plugins.</summary>
    static class PluginsNamespace { }
}
