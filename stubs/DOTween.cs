// Stand-in for DOTween (DG.Tweening): not DOTween. Tweens are advanced in the stand-in engine's
// frame loop and really move their values: linear easing, speed-based durations, completion
// callbacks, kill and complete by target. A tween whose target object is destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public enum Ease { Linear }

    public class Tween
    {
        public TweenCallback onComplete;
        internal object target;
        internal float duration, elapsed;
        internal bool speedBased, started;
        internal Action startup;
        internal Func<float> measure;
        internal Action<float> apply;

        internal void Start()
        {
            started = true;
            startup?.Invoke();
            if (speedBased) duration = duration > 0 ? measure() / duration : 0f;
        }

        internal bool Advance(float dt)
        {
            if (!started) Start();
            elapsed += dt;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            apply?.Invoke(t);
            return t >= 1f;
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease passed in is ignored, so every tween here runs linearly. DOTween applies the
        /// chosen ease, and without SetEase it eases with OutQuad.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;

        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            t.speedBased = true;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.tickers.Add(Tick);
            Engine.resetters.Add(tweens.Clear);
        }

        internal static Tweener Add(object target, float duration, Action startup, Func<float> measure, Action<float> apply)
        {
            var tween = new Tweener { target = target, duration = duration, startup = startup, measure = measure, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        internal static Tweener Vector(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 from = default;
            return Add(target, duration, () => from = get(), () => (end - from).magnitude, t => set(Vector3.LerpUnclamped(from, end, t)));
        }

        internal static Tweener Rotation(Component target, Func<Quaternion> get, Action<Quaternion> set, Vector3 endEuler, float duration)
        {
            Quaternion from = default, end = Quaternion.Euler(endEuler);
            return Add(target, duration, () => from = get(), () => Quaternion.Angle(from, end), t => set(Quaternion.Slerp(from, end, t)));
        }

        internal static Tweener Float(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float from = 0f;
            return Add(target, duration, () => from = get(), () => Math.Abs(end - from), t => set(from + (end - from) * t));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Float(null, () => getter(), v => setter(v), endValue, duration);

        static void Tick(float dt)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (!tweens.Contains(tween)) continue;
                if (tween.target is UnityEngine.Object o && o == null)
                {
                    tweens.Remove(tween);
                    continue;
                }
                bool done;
                try
                {
                    done = tween.Advance(dt);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                }
                if (done) Finish(tween);
            }
        }

        static void Finish(Tween tween)
        {
            tweens.Remove(tween);
            try
            {
                tween.onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static int Kill(object target, bool complete)
        {
            List<Tween> found = tweens.Where(t => t.target == target).ToList();
            foreach (Tween tween in found)
            {
                if (!complete)
                {
                    tweens.Remove(tween);
                    continue;
                }
                if (!tween.started) tween.Start();
                tween.apply?.Invoke(1f);
                Finish(tween);
            }
            return found.Count;
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
            DOTween.Add(null, duration, null, null, t => onVirtualUpdate(from + (to - from) * t));

        public static Tween DelayedCall(float delay, TweenCallback callback) => DOTween.Add(null, delay, null, null, null).OnComplete(callback);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Vector(t, () => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Vector(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Vector(t, () => t.localScale, v => t.localScale = v, endValue, duration);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            DOTween.Float(t, () => t.localScale.y, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z), endValue, duration);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Rotation(t, () => t.rotation, q => t.rotation = q, endValue, duration);

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Rotation(t, () => t.localRotation, q => t.localRotation = q, endValue, duration);

        public static int DOKill(this Component target) => DOTween.Kill(target, false);
        public static int DOComplete(this Component target) => DOTween.Kill(target, true);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            DOTween.Float(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Color from = default;
            return DOTween.Add(target, duration, () => from = target.color, null, t => target.color = Color.Lerp(from, endValue, t));
        }
    }
}
