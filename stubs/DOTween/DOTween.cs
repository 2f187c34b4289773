// Stand-in for DOTween: tweens and sequences that a hidden manager object advances every frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;
using V4 = System.Numerics.Vector4;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only these eases exist in this stub. DOTween's Ease has many more, such as InOutSine and
    /// OutElastic.
    /// </summary>
    public enum Ease { Linear, InSine, OutQuad, InOutCubic, OutBack, InBounce, OutBounce }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }

    /// <summary>A tween or a sequence. It plays from its creation; the manager (or its sequence) moves its time on.</summary>
    public abstract class Tween
    {
        internal float mDuration, mPosition;
        internal int mLoops = 1;
        internal LoopType mLoopType;
        internal Ease mEase = Ease.OutQuad;
        internal bool mUnscaled, mAutoKill = true, mRelative, mSpeedBased;
        internal bool mActive = true, mPlaying = true, mStarted, mCompleted;
        internal Sequence mSequence;
        internal object mTarget;
        internal TweenCallback mOnComplete;

        internal Tween() { DOTween.Add(this); }

        internal float FullDuration { get { return mLoops < 0 ? float.PositiveInfinity : mDuration * mLoops; } }

        /// <summary>Moves to a time between 0 and the full duration, shows it, and completes at the end.</summary>
        internal void Goto(float time)
        {
            if (!mStarted) { mStarted = true; Startup(); }
            mPosition = Math.Max(0f, Math.Min(time, FullDuration));
            int loop = 0;
            float local = 0f;
            if (mDuration > 0f)
            {
                loop = (int)Math.Floor(mPosition / mDuration);
                local = mPosition - loop * mDuration;
                if (mPosition >= FullDuration) { loop = mLoops - 1; local = mDuration; }
                if (mLoopType == LoopType.Yoyo && loop % 2 == 1) local = mDuration - local;
            }
            Render(local, loop);
            if (mPosition >= FullDuration && !mCompleted && mActive)
            {
                mCompleted = true;
                mPlaying = false;
                DOTween.Call(mOnComplete);
                if (mAutoKill && mSequence == null) DoKill();
            }
        }

        internal virtual void Startup() { }
        internal abstract void Render(float time, int loop);
        internal virtual void ResetItems() { }
        internal virtual void DoKill() { mActive = false; mPlaying = false; }
    }

    /// <summary>Moves one value (up to four numbers) from where it is at its start to an end value.</summary>
    public class Tweener : Tween
    {
        readonly Func<V4> mGetter;
        readonly Action<V4> mSetter;
        readonly V4 mEnd;
        readonly bool mAngles;
        V4 mStart, mChange;

        internal Tweener(object target, Func<V4> getter, Action<V4> setter, V4 end, float duration, bool angles = false)
        {
            mTarget = target;
            mGetter = getter;
            mSetter = setter;
            mEnd = end;
            mDuration = duration;
            mAngles = angles;
        }

        internal override void Startup()
        {
            mStart = mGetter();
            mChange = mRelative ? mEnd : mEnd - mStart;
            if (mAngles && !mRelative) mChange = new V4(Shortest(mChange.X), Shortest(mChange.Y), Shortest(mChange.Z), 0f);
            // A speed-based tween was given units per second: its duration follows from the distance.
            if (mSpeedBased) mDuration = mDuration > 0f ? mChange.Length() / mDuration : 0f;
        }

        internal override void Render(float time, int loop)
        {
            mSetter(mStart + mChange * Evaluate(mEase, mDuration > 0f ? time / mDuration : 1f));
        }

        static float Shortest(float degrees)
        {
            degrees %= 360f;
            return degrees > 180f ? degrees - 360f : degrees < -180f ? degrees + 360f : degrees;
        }

        static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InSine: return 1f - (float)Math.Cos(p * Math.PI / 2);
                case Ease.InOutCubic: return p < 0.5f ? 4f * p * p * p : 1f - (float)Math.Pow(2 - 2 * p, 3) / 2f;
                case Ease.OutBack: { const float s = 1.70158f; float q = p - 1f; return 1f + (s + 1f) * q * q * q + s * q * q; }
                case Ease.InBounce: return 1f - OutBounce(1f - p);
                case Ease.OutBounce: return OutBounce(p);
                default: return 1f - (1f - p) * (1f - p);
            }
        }

        static float OutBounce(float p)
        {
            const float n = 7.5625f, d = 2.75f;
            if (p < 1f / d) return n * p * p;
            if (p < 2f / d) { p -= 1.5f / d; return n * p * p + 0.75f; }
            if (p < 2.5f / d) { p -= 2.25f / d; return n * p * p + 0.9375f; }
            p -= 2.625f / d;
            return n * p * p + 0.984375f;
        }
    }

    /// <summary>Tweens and callbacks one after another. Once it has started, nothing more can be added.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float At;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Done;
        }

        readonly List<Item> mItems = new List<Item>();
        int mShownLoop;

        internal Sequence() { mEase = Ease.Linear; }

        /// <summary>Puts a tween or a callback at the current end. A tween added to a started sequence plays on its own.</summary>
        internal void Add(Tween tween, TweenCallback callback)
        {
            if (mStarted || !mActive) return;
            if (tween != null)
            {
                if (!tween.mActive || tween.mSequence != null) return;
                tween.mSequence = this;
            }
            mItems.Add(new Item { At = mDuration, Tween = tween, Callback = callback });
            if (tween != null) mDuration += tween.FullDuration;
        }

        internal override void Render(float time, int loop)
        {
            if (loop != mShownLoop) { mShownLoop = loop; ResetItems(); }
            foreach (var item in mItems.ToArray())
            {
                if (!mActive) return;
                if (item.Done || time < item.At) continue;
                if (item.Callback != null) { item.Done = true; DOTween.Call(item.Callback); }
                else { item.Tween.Goto(time - item.At); item.Done = item.Tween.mCompleted; }
            }
        }

        internal override void ResetItems()
        {
            foreach (var item in mItems)
            {
                item.Done = false;
                if (item.Tween == null) continue;
                item.Tween.mCompleted = false;
                item.Tween.mPosition = 0f;
                item.Tween.ResetItems();
            }
        }

        internal override void DoKill()
        {
            base.DoKill();
            foreach (var item in mItems) item.Tween?.DoKill();
        }
    }

    public static class DOTween
    {
        /// <summary>The hidden object whose Update moves every playing tween on.</summary>
        sealed class Runner : MonoBehaviour
        {
            void Update() { Step(); }
            void OnDestroy() { sTweens.Clear(); }
        }

        static readonly List<Tween> sTweens = new List<Tween>();
        static Runner sRunner;

        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return new Tweener(null, () => new V4(startValue, 0f, 0f, 0f), v => setter(v.X), new V4(endValue, 0f, 0f, 0f), duration);
        }

        /// <summary>True while a tween on this target is alive (playing or not).</summary>
        public static bool IsTweening(object targetOrId)
        {
            // This stub compares only targets, since its tweens have no ids. DOTween's IsTweening
            // also matches a tween by an id set with SetId.
            return sTweens.Any(t => t.mActive && t.mSequence == null && ReferenceEquals(t.mTarget, targetOrId));
        }

        internal static void Add(Tween tween)
        {
            if (sRunner == null)
            {
                var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave };
                Object.DontDestroyOnLoad(go);
                sRunner = go.AddComponent<Runner>();
            }
            sTweens.Add(tween);
        }

        internal static int KillTarget(object target, bool complete)
        {
            var list = sTweens.Where(t => t.mActive && t.mSequence == null && ReferenceEquals(t.mTarget, target)).ToList();
            foreach (var t in list) t.Kill(complete);
            return list.Count;
        }

        internal static void Call(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void Step()
        {
            foreach (var t in sTweens.ToArray())
            {
                if (!t.mActive || !t.mPlaying || t.mSequence != null) continue;
                // A tween whose target object was destroyed is killed quietly.
                if (t.mTarget is Object o && o == null) { t.DoKill(); continue; }
                try { t.Goto(t.mPosition + (t.mUnscaled ? Time.unscaledDeltaTime : Time.deltaTime)); }
                catch (Exception e) { Debug.LogException(e); }
            }
            sTweens.RemoveAll(t => !t.mActive || t.mSequence != null);
        }
    }

    public static class TweenExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.mEase = ease; return t; }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null) { t.mLoops = loops == 0 ? 1 : loops; t.mLoopType = loopType; }
            return t;
        }

        /// <summary>True: the tween runs on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.mUnscaled = isIndependentUpdate; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null) t.mRelative = isRelative; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { if (t != null) t.mSpeedBased = isSpeedBased; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.mAutoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.mOnComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s?.Add(t, null); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s?.Add(null, callback); return s; }

        /// <summary>Stops the tween for good; with complete it first jumps to its end (and calls back).</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.mActive) return;
            if (complete) t.Complete();
            t.DoKill();
        }

        /// <summary>Jumps to the end, calling back what lies on the way (not for endless loops).</summary>
        public static void Complete(this Tween t)
        {
            if (t != null && t.mActive && t.mLoops >= 0) t.Goto(t.FullDuration);
        }

        public static void PlayForward(this Tween t) { if (t != null && t.mActive && !t.mCompleted) t.mPlaying = true; }

        public static void Restart(this Tween t)
        {
            if (t == null || !t.mActive) return;
            t.mCompleted = false;
            t.mPlaying = true;
            t.ResetItems();
            t.Goto(0f);
        }

        public static bool IsPlaying(this Tween t) { return t != null && t.mActive && t.mPlaying; }
    }

    public static class ShortcutExtensions
    {
        static V4 V(Vector3 v) { return new V4(v.x, v.y, v.z, 0f); }
        static Vector3 P(V4 v) { return new Vector3(v.X, v.Y, v.Z); }

        static Tweener Vector(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            return new Tweener(target, () => V(get()), v => set(P(v)), V(end), duration);
        }

        static Tweener Float(Component target, Func<float> get, Action<float> set, float end, float duration)
        {
            return new Tweener(target, () => new V4(get(), 0f, 0f, 0f), v => set(v.X), new V4(end, 0f, 0f, 0f), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
        }

        /// <summary>Moves by an offset, adding each step to wherever the object is, so it mixes with other moves.</summary>
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            var done = Vector3.zero;
            return Vector(target, () => Vector3.zero, v => { target.localPosition += v - done; done = v; }, byValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Turns to world euler angles, by the shortest way unless relative (then by the given angles).</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, () => V(target.eulerAngles), v => target.eulerAngles = P(v), V(endValue), duration, true);
        }

        /// <summary>Fades the alpha of the component's color (an Image or other graphic).</summary>
        public static Tweener DOFade(this Component target, float endValue, float duration)
        {
            // Reflection looks for a property named color of type Color, so a component without
            // one throws here, a CanvasGroup included. DOTween instead gives CanvasGroup its own
            // DOFade that tweens its alpha.
            var color = target.GetType().GetProperty("color", typeof(Color))
                ?? throw new ArgumentException(target.GetType().Name + " has no color to fade.");
            return Float(target, () => ((Color)color.GetValue(target)).a,
                a => { var c = (Color)color.GetValue(target); c.a = a; color.SetValue(target, c); }, endValue, duration);
        }

        /// <summary>Kills the tweens made on this component (not those inside sequences); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.KillTarget(target, complete); }
    }

    /// <summary>A path animation on an object: it plays when the object starts and raises onComplete at its end.</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1f;
        public UnityEvent onComplete = new UnityEvent();
        Tween mTween;

        void Start() { if (mTween == null) DORestart(); }
        void OnDestroy() { mTween.Kill(); }

        /// <summary>Plays the path again from its start (the tween is kept alive so that it can be restarted).</summary>
        public void DORestart(bool fromHere = false)
        {
            // fromHere is ignored in this stub. In DOTween it restarts the path from the object's
            // current position.
            if (mTween != null && mTween.mActive) { mTween.Restart(); return; }
            // The tween only feeds 0 to 1 over duration into an empty setter, so the object never
            // moves and only the timing of onComplete is kept. DOTween's DOTweenPath moves the
            // object through its waypoints.
            mTween = DOTween.To(x => { }, 0f, 1f, duration).SetAutoKill(false).OnComplete(() => onComplete.Invoke());
            mTween.mTarget = this;
        }
    }
}
