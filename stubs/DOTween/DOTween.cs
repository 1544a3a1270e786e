// Stand-in for DOTween (DG.Tweening): the asset-store library can't be had here; a small replacement
// that really tweens. Tweens are stepped each frame by a hidden DontDestroyOnLoad object, as DOTween's
// own are; only the members the scripts call are here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only four eases exist here, against the much longer list in DOTween.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, OutExpo }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal object target;
        internal float duration, delay, position;
        internal Ease ease = Ease.OutQuad;
        internal bool started, killed;

        internal virtual void Startup() { }
        internal abstract void Apply(float time);

        // Goes to `pos` seconds after the tween began (delay included); true once it has reached its end.
        internal bool Goto(float pos)
        {
            position = pos;
            if (killed || position < delay)
            {
                return killed;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            bool end = position - delay >= duration;
            Apply(end ? duration : position - delay);
            if (end)
            {
                killed = true;
                if (onComplete != null)
                {
                    onComplete();
                }
            }
            return end;
        }

        internal float Eased(float time)
        {
            float x = duration <= 0f ? 1f : time / duration;
            switch (ease)
            {
                case Ease.Linear: return x;
                case Ease.InQuad: return x * x;
                case Ease.OutExpo: return x >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * x);
                default: return -x * (x - 2f);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Action startup;
        private readonly Action<float> apply;

        internal Tweener(Action startup, Action<float> apply, float duration, object target)
        {
            this.startup = startup;
            this.apply = apply;
            this.duration = duration;
            this.target = target;
            DOTween.Add(this);
        }

        internal override void Startup() { startup(); }
        internal override void Apply(float time) { apply(Eased(time)); }
    }

    public class Sequence : Tween
    {
        private class Entry
        {
            public float time;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
        }

        private readonly List<Entry> entries = new List<Entry>();

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal void Insert(float time, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                DOTween.tweens.Remove(tween);
                duration = Math.Max(duration, time + tween.delay + tween.duration);
            }
            duration = Math.Max(duration, time);
            int i = entries.Count;
            while (i > 0 && entries[i - 1].time > time)
            {
                i--;
            }
            entries.Insert(i, new Entry { time = time, tween = tween, callback = callback });
        }

        internal override void Apply(float time)
        {
            foreach (Entry e in entries)
            {
                if (e.done || time < e.time)
                {
                    continue;
                }
                if (e.tween != null)
                {
                    e.done = e.tween.Goto(time - e.time);
                }
                else
                {
                    e.done = true;
                    e.callback();
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                try
                {
                    if (t.killed || (t.target != null && (t.target as UnityEngine.Object) == null) || t.Goto(t.position + dt))
                    {
                        t.killed = true;
                    }
                }
                catch (Exception e)
                {
                    t.killed = true;
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e.GetType().Name + ": " + e.Message);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return To(getter, setter, endValue, duration, null);
        }

        internal static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, object target)
        {
            float start = 0f;
            return new Tweener(() => start = getter(), f => setter(Mathf.Lerp(start, endValue, f)), duration, target);
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            Color start = endValue;
            return new Tweener(() => start = getter(), f => setter(Color.Lerp(start, endValue, f)), duration, null);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>
        /// The complete argument is ignored, so tweens are only marked killed: they never jump to
        /// their end or run onComplete. DOTween, by contrast, finishes them first when complete is
        /// true, and it also returns a count, which this stub does not.
        /// </summary>
        public static void Kill(object target, bool complete = false)
        {
            foreach (Tween t in tweens)
            {
                if (target != null && t.target == target)
                {
                    t.killed = true;
                }
            }
        }
    }

    // The hidden object's component: steps every live tween once a frame.
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(Time.deltaTime);
        }
    }

    public static class TweenExtensions
    {
        // Null-tolerant, as DOTween's is: jumps to the end, applies it and runs onComplete.
        public static void Complete(this Tween t)
        {
            if (t != null && !t.killed)
            {
                t.Goto(t.delay + t.duration);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Insert(s.duration, t, null);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            s.Insert(atPosition, null, callback);
            return s;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = endValue;
            return new Tweener(() => start = target.position,
                f => target.position = Vector3.Lerp(start, endValue, f), duration, target);
        }

        /// <summary>
        /// snapping is ignored here; in DOTween, true makes the tween snap its values to whole
        /// numbers.
        /// </summary>
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping)
        {
            return DOTween.To(() => target.position.y,
                y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration, target);
        }

        /// <summary>
        /// snapping is ignored here as well; DOTween would snap the x value to whole numbers when
        /// it is true.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping)
        {
            return DOTween.To(() => target.localPosition.x,
                x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue, duration, target);
        }
    }
}
