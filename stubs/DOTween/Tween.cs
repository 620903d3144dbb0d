// Replacement for DOTween (Demigiant): tweens, sequences, eases and the runner advanced by the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();
    public enum Ease { Linear = 1, InSine = 2, OutSine = 3, OutQuad = 6, OutBack = 27, InOutBack = 28 }
    public enum LoopType { Restart }
    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object target, id;
        internal float duration, delay, elapsed;
        internal int loops = 1, doneLoops;
        internal Ease ease;
        internal bool active = true, started, nested, unscaled;
        internal TweenCallback onComplete, onUpdate;

        internal Tween(object target, float duration, Ease ease)
        {
            this.target = target; this.duration = duration; this.ease = ease;
            DOTween.Add(this);
        }

        internal float Full => loops < 0 ? float.PositiveInfinity : delay + duration * loops;
        // A destroyed target (or object id) stops the tween without calling its setter.
        internal bool Gone => target is UnityEngine.Object o && o == null || id is UnityEngine.Object i && i == null;

        internal virtual void Startup() { }
        internal abstract void Render(float position); // position inside one loop, 0..duration
        internal virtual void Restart() { }             // a new loop begins
        internal virtual void Rewind() { elapsed = 0; doneLoops = 0; }

        // Moves the tween on by dt (delay first, start values read once it starts); true when its last loop is done.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!started) { started = true; Startup(); }
            float t = elapsed - delay;
            while (true)
            {
                float p = t - doneLoops * duration;
                bool end = p >= duration;
                Render(end ? duration : p);
                if (!active) return false;
                if (!end) break;
                if (++doneLoops == loops) { onUpdate?.Invoke(); return active; }
                Restart();
                if (duration <= 0) break;
            }
            onUpdate?.Invoke();
            return false;
        }

        internal void Step(float dt)
        {
            if (Gone) active = false;
            else if (Advance(dt)) { active = false; onComplete?.Invoke(); }
        }

        internal void Kill(bool complete)
        {
            if (active && complete && loops >= 0 && !Gone && Advance(Full - elapsed)) { active = false; onComplete?.Invoke(); }
            active = false;
        }
    }

    public class Tweener : Tween
    {
        readonly Action startup;
        readonly Action<float> apply; // takes the eased fraction

        internal Tweener(object target, float duration, Action startup, Action<float> apply) : base(target, duration, Ease.OutQuad)
        {
            this.startup = startup; this.apply = apply;
        }

        internal override void Startup() => startup();
        internal override void Render(float p) => apply(DOTween.Eval(ease, duration > 0 ? p / duration : 1));
        internal override void Rewind() { if (started) Render(0); base.Rewind(); }
    }

    public sealed class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback callback; public bool done; }
        readonly List<Item> items = new List<Item>();

        internal Sequence() : base(null, 0, Ease.Linear) { }

        internal void Add(Tween tween, TweenCallback callback, float length)
        {
            items.Add(new Item { at = duration, tween = tween, callback = callback });
            duration += length;
        }

        internal override void Render(float p)
        {
            if (ease != Ease.Linear && duration > 0) p = DOTween.Eval(ease, p / duration) * duration;
            bool end = p >= duration;
            for (int i = 0; i < items.Count && active; i++)
            {
                Item it = items[i];
                Tween t = it.tween;
                if (it.done) continue;
                if (it.at > p && !end) return;
                if (t == null) { it.done = true; it.callback?.Invoke(); }
                else if (t.Gone) active = false;
                else if (t.Advance((end ? t.Full : Math.Min(p - it.at, t.Full)) - t.elapsed)) { it.done = true; t.onComplete?.Invoke(); }
                else return;
            }
        }

        internal override void Restart()
        {
            for (int i = items.Count - 1; i >= 0; i--) { items[i].done = false; items[i].tween?.Rewind(); }
        }

        internal override void Rewind() { Restart(); base.Rewind(); }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>(), pending = new List<Tween>();

        static DOTween()
        {
            EngineLoop.tweenUpdate += Update;
            EngineLoop.reset += () => { running.Clear(); pending.Clear(); };
        }

        internal static void Add(Tween t) => pending.Add(t);
        internal static void Nest(Tween t) { t.nested = true; pending.Remove(t); }

        // Tweens created during an update (in callbacks) join on the next one.
        static void Update(float deltaTime, float unscaledDeltaTime)
        {
            running.AddRange(pending);
            pending.Clear();
            for (int i = 0; i < running.Count; i++)
            {
                Tween t = running[i];
                if (!t.active || t.nested) continue;
                try { t.Step(t.unscaled ? unscaledDeltaTime : deltaTime); }
                catch (Exception e) { t.active = false; Debug.LogWarning(e); } // like DOTween's safe mode: the failing tween is killed
            }
            running.RemoveAll(t => !t.active || t.nested);
        }

        static IEnumerable<Tween> Find(object targetOrId) =>
            running.Concat(pending).Where(t => t.active && !t.nested && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)));

        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            List<Tween> hits = Find(targetOrId).ToList();
            foreach (Tween t in hits) t.Kill(complete);
            return hits.Count;
        }

        public static bool IsTweening(object targetOrId) => Find(targetOrId).Any();

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Make(null, getter, setter, endValue, duration, Lerp);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => Make(null, getter, setter, endValue, duration, (a, b, e) => (int)Math.Round(a + (b - a) * (double)e));
        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
            => Make(null, getter, setter, endValue, duration, (a, b, e) => a + (b - a) * e);
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => Make(null, getter, setter, endValue, duration, (a, b, e) => a + (b - a) * e);

        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            return new Tweener(target, duration, () => start = getter(), e => setter(lerp(start, endValue, e)));
        }

        internal static float Lerp(float a, float b, float e) => a + (b - a) * e;
        internal static float Snap(float v, bool snapping) => snapping ? MathF.Round(v) : v;
        internal static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;

        internal static float Eval(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (ease)
            {
                case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.OutQuad: return t * (2 - t);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.InOutBack:
                    t *= 2;
                    if (t < 1) return 0.5f * t * t * ((s2 + 1) * t - s2);
                    t -= 2;
                    return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
                default: return t;
            }
        }
    }
}
