// Stand-in for DOTween (DG.Tweening): tweens of a transform's scale and local position that run with the frame loop after their delay, eased by a curve, on game or real time, and KillAll.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal abstract void Update();

        internal abstract void Complete();
    }

    public sealed class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Func<Vector3, Vector3> target;
        readonly float duration;
        readonly bool snapping;
        Vector3 from;
        Vector3 to;
        float elapsed;
        bool begun;
        internal float delay;
        internal AnimationCurve curve;
        internal bool independentUpdate;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> target, float duration, bool snapping)
        {
            this.getter = getter;
            this.setter = setter;
            this.target = target;
            this.duration = duration;
            this.snapping = snapping;
            DOTween.tweens.Add(this);
        }

        internal override void Update()
        {
            elapsed += independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < delay)
            {
                return;
            }
            if (!begun)
            {
                begun = true;
                from = getter();
                to = target(from);
            }
            float factor = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            // With no curve set, the factor is used as is, so the tween is linear; DOTween itself
            // eases by its default ease, OutQuad, when none is set.
            Set(curve != null ? curve.Evaluate(factor) : factor);
            if (factor >= 1f)
            {
                DOTween.tweens.Remove(this);
            }
        }

        internal override void Complete()
        {
            if (!begun)
            {
                from = getter();
                to = target(from);
            }
            Set(1f);
        }

        void Set(float factor)
        {
            Vector3 value = from + (to - from) * factor;
            setter(snapping ? new Vector3((float)Math.Round(value.x), (float)Math.Round(value.y), (float)Math.Round(value.z)) : value);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            EngineLoop.Frame += () =>
            {
                foreach (Tween tween in tweens.ToArray())
                {
                    tween.Update();
                }
            };
            EngineLoop.Resetting += tweens.Clear;
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] killed = tweens.ToArray();
            tweens.Clear();
            foreach (Tween tween in killed)
            {
                if (complete)
                {
                    tween.Complete();
                }
            }
            return killed.Length;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform transform, Vector3 endValue, float duration)
        {
            return new Tweener(() => transform.localScale, value => transform.localScale = value, start => endValue, duration, false);
        }

        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(() => transform.localPosition, value => transform.localPosition = value, start => endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform transform, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(() => transform.localPosition, value => transform.localPosition = value, start => new Vector3(endValue, start.y, start.z), duration, snapping);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Tweener SetEase(this Tweener tweener, AnimationCurve curve)
        {
            tweener.curve = curve;
            return tweener;
        }

        public static Tweener SetDelay(this Tweener tweener, float delay)
        {
            tweener.delay = delay;
            return tweener;
        }

        public static Tweener SetUpdate(this Tweener tweener, bool isIndependentUpdate)
        {
            tweener.independentUpdate = isIndependentUpdate;
            return tweener;
        }
    }
}
