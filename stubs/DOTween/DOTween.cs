// Stand-in for DOTween (DG.Tweening): tweens of the values the game names, advanced every frame on Host.Tick.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InOutSine }

    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        internal Object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        /// <summary>
        /// The ease starts as Linear here, unlike DOTween, whose default ease is OutQuad, so a
        /// tween without SetEase moves at an even rate.
        /// </summary>
        internal Ease ease;
        internal bool unscaled, killed;
        internal TweenCallback onComplete;

        static Tween()
        {
            Host.Tick += Update;
            Host.Cleared += running.Clear;
        }

        protected Tween() { running.Add(this); }

        // A destroyed target (Unity null) stops the tween.
        internal virtual bool TargetGone => target is not null && !target;

        // Sets the values for a time inside one loop (0 to duration).
        internal abstract void Goto(float time);

        internal void Kill()
        {
            killed = true;
            running.Remove(this);
        }

        static void Update()
        {
            foreach (Tween t in running.ToArray())
            {
                if (!t.killed)
                    t.Step(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        void Step(float dt)
        {
            if (TargetGone)
            {
                Kill();
                return;
            }
            elapsed += dt;
            int done = duration > 0 ? (int)(elapsed / duration) : 0;
            bool yoyo = loopType == LoopType.Yoyo;
            if (duration <= 0 || loops >= 0 && done >= loops)
            {
                Goto(yoyo && loops % 2 == 0 ? 0 : duration);
                Kill();
                onComplete?.Invoke();
                return;
            }
            float time = elapsed - done * duration;
            Goto(yoyo && done % 2 == 1 ? duration - time : time);
        }
    }

    // A getter/setter pair between a start value, read when the tween begins, and an end value.
    public class Tweener : Tween
    {
        readonly Action begin;
        readonly Action<float> apply;
        bool begun;

        internal Tweener(Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        internal static Tweener To<T>(Object target, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp, float duration)
        {
            T start = default;
            return new Tweener(target, duration, () => start = get(), f => set(lerp(start, end, f)));
        }

        internal static float Lerp(float a, float b, float f) => a + (b - a) * f;

        internal override void Goto(float time)
        {
            if (!begun)
            {
                begun = true;
                begin?.Invoke();
            }
            float f = duration > 0 ? time / duration : 1;
            if (ease == Ease.InOutSine)
                f = (float)(1 - Math.Cos(f * Math.PI)) / 2;
            apply?.Invoke(f);
        }
    }

    // Runs its appended tweens one after another.
    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();

        internal override bool TargetGone => items.Exists(t => t.TargetGone);

        /// <summary>
        /// An appended tween is only moved through its own span: its loops and its OnComplete are
        /// not played here, unlike DOTween, where a nested tween runs its loops and fires its
        /// callbacks inside the sequence.
        /// </summary>
        internal override void Goto(float time)
        {
            foreach (Tween t in items)
            {
                if (time < 0)
                    break;
                t.Goto(Math.Min(time, t.duration));
                time -= t.duration;
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return new Tweener(null, delay, null, null) { onComplete = callback, unscaled = ignoreTimeScale };
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.To(target, () => target.localScale, v => target.localScale = v, endValue, Vector3.Lerp, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(Vector3.one * endValue, duration);
        }

        public static Tweener DOColor(this Light target, Color endValue, float duration)
        {
            return Tweener.To(target, () => target.color, c => target.color = c, endValue, Color.Lerp, duration);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return Tweener.To(target, () => target.color, c => target.color = c, endValue, Color.Lerp, duration);
        }

        // Moves by the change since the last step, so other moves on the same transform add up.
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            Vector3 moved = Vector3.zero;
            return new Tweener(target, duration, null, f =>
            {
                target.position += byValue * f - moved;
                moved = byValue * f;
            });
        }

        public static int DOKill(this Component target)
        {
            List<Tween> list = Tween.running.FindAll(t => ReferenceEquals(t.target, target));
            list.ForEach(t => t.Kill());
            return list.Count;
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return Tweener.To(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue,
                (a, b, f) => Vector3.Lerp(a, b, f), duration);
        }

        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration)
        {
            return Tweener.To(target, () => target.anchoredPosition3D, v => target.anchoredPosition3D = v, endValue, Vector3.Lerp, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Tweener.To(target, () => target.color, c => target.color = c, endValue, Color.Lerp, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.To(target, () => target.alpha, a => target.alpha = a, endValue, Tweener.Lerp, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Tweener.To(target, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, Tweener.Lerp, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        // The tween leaves the running list and plays inside the sequence.
        public static Sequence Append(this Sequence s, Tween t)
        {
            Tween.running.Remove(t);
            s.items.Add(t);
            s.duration += t.duration;
            return s;
        }
    }
}
