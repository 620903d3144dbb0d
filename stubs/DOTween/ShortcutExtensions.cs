// Replacement for DOTween (Demigiant): the shortcut (DO...) and settings (Set..., On..., Append...) extension methods.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
            => DOTween.Make(target, () => target.volume, v => target.volume = v, endValue, duration, DOTween.Lerp);

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
            => DOTween.Make(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration, DOTween.Lerp);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.Make(target, () => target.position, v => target.position = v, endValue, duration, (a, b, e) => DOTween.Snap(a + (b - a) * e, snapping));

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, (a, b, e) => DOTween.Snap(a + (b - a) * e, snapping));

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.Make(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; },
                endValue, duration, (a, b, e) => DOTween.Snap(a + (b - a) * e, snapping));

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.Make(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; },
                endValue, duration, (a, b, e) => DOTween.Snap(a + (b - a) * e, snapping));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, (a, b, e) => a + (b - a) * e);

        // Euler interpolation; Fast takes the shorter way round on each axis, FastBeyond360 goes the whole way.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero, change = Vector3.zero;
            return new Tweener(target, duration, () =>
            {
                start = target.localEulerAngles;
                change = endValue - start;
                if (mode == RotateMode.Fast) change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
            }, e => target.localEulerAngles = start + change * e);
        }

        static float Shortest(float angle)
        {
            angle %= 360;
            return angle > 180 ? angle - 360 : angle < -180 ? angle + 360 : angle;
        }

        // Oscillates around the start scale with decaying amplitude and ends on it; elasticity scales the swings past the start.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Vector3 start = Vector3.zero;
            int swings = Math.Max(2, (int)(vibrato * duration));
            return new Tweener(target, duration, () => start = target.localScale, e =>
            {
                float s = MathF.Sin(MathF.PI * swings * e);
                target.localScale = start + punch * ((s < 0 ? s * elasticity : s) * (1 - e));
            });
        }

        // Moves through random offsets (each turned from the opposite of the last by up to randomness degrees), back to the start.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            Vector3 start = Vector3.zero;
            Vector3[] offsets = new Vector3[n + 1];
            return new Tweener(target, duration, () =>
            {
                start = target.localPosition;
                Vector3 dir = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.forward) * Vector3.up;
                for (int i = 1; i < n; i++)
                {
                    dir = Quaternion.AngleAxis(UnityEngine.Random.Range(-randomness, randomness), Vector3.up)
                        * (Quaternion.AngleAxis(UnityEngine.Random.Range(-randomness, randomness), Vector3.forward) * -dir);
                    offsets[i] = dir * (fadeOut ? strength * (n - i) / n : strength);
                }
            }, e =>
            {
                float f = e * n;
                int i = Math.Clamp((int)f, 0, n - 1);
                target.localPosition = DOTween.Snap(start + offsets[i] + (offsets[i + 1] - offsets[i]) * (f - i), snapping);
            });
        }

        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
            => Jump(target, () => target.position, v => target.position = v, endValue, jumpPower, numJumps, duration, snapping);

        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
            => Jump(target, () => target.localPosition, v => target.localPosition = v, endValue, jumpPower, numJumps, duration, snapping);

        // Straight line to the end plus numJumps parabolic arcs of jumpPower height.
        static Sequence Jump(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float power, int jumps, float duration, bool snapping)
        {
            Vector3 start = Vector3.zero;
            jumps = Math.Max(1, jumps);
            Tweener arc = new Tweener(target, duration, () => start = get(), e =>
            {
                float j = e * jumps % 1;
                set(DOTween.Snap(start + (end - start) * e + Vector3.up * (power * 4 * j * (1 - j)), snapping));
            }) { ease = Ease.Linear };
            Sequence s = DOTween.Sequence();
            s.target = target;
            return s.Append(arc);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
            => DOTween.Make(target, () => target.anchoredPosition.x, x => { Vector2 p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; },
                endValue, duration, (a, b, e) => DOTween.Snap(a + (b - a) * e, snapping));

        public static Tweener DOColor(this Image target, Color endValue, float duration)
            => DOTween.Make(target, () => target.color, c => target.color = c, endValue, duration,
                (a, b, e) => new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e));

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.Make(target, () => target.alpha, a => target.alpha = a, endValue, duration, DOTween.Lerp);
    }

    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.Nest(t);
            if (t.loops < 0) t.loops = 1; // no endless loops inside a sequence
            s.Add(t, null, t.Full);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(null, callback, 0); return s; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { t.id = objectId; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween => t.SetLoops(loops); // Restart is the only type
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
    }
}
