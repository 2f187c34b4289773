// Stand-in for Unity's player loop: frames, Time, coroutines, Invoke, and the main-thread SynchronizationContext.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>Runs frames as Unity does: the host calls Tick once a frame with the frame's real length.</summary>
    public static class PlayerLoop
    {
        internal sealed class Routine
        {
            public MonoBehaviour Owner;
            public string MethodName;
            public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
            public object Waiting;
            public float WaitUntil;
            public bool EndOfFrame, Done;
            public Coroutine Handle;
            public IEnumerator Root;
        }

        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due, Repeat;
        }

        sealed class Delayed
        {
            public float Due;
            public Action Action;
        }

        sealed class FrameContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { sPosted.Enqueue(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state) { d(state); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        static readonly List<Routine> sRoutines = new List<Routine>();
        static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
        static readonly List<Delayed> sDelayed = new List<Delayed>();
        static readonly List<Object> sToDestroy = new List<Object>();
        static readonly ConcurrentQueue<Action> sPosted = new ConcurrentQueue<Action>();
        static readonly FrameContext sContext = new FrameContext();
        static float sFixedAccumulator;
        static int sPending;

        /// <summary>Web requests whose answer has not arrived yet; a host that simulates time waits while it is above zero (an answer that arrived runs at the next frame).</summary>
        public static int PendingIO { get { return Volatile.Read(ref sPending); } }
        internal static void BeginIO() { Interlocked.Increment(ref sPending); }
        internal static void EndIO() { Interlocked.Decrement(ref sPending); }

        /// <summary>Called once by the host, on the thread that will run the frames.</summary>
        public static void Install()
        {
            SynchronizationContext.SetSynchronizationContext(sContext);
        }

        internal static void Register(MonoBehaviour mb) { sBehaviours.Add(mb); }

        /// <summary>Runs the action on the frame loop at the start of the next frame's work.</summary>
        internal static void Post(Action action) { sPosted.Enqueue(action); }

        internal static object Guard(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }
        internal static void Guard(Action call)
        {
            try { call(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Runs one frame of the given real length in seconds.</summary>
        public static void Tick(float realDelta)
        {
            if (SynchronizationContext.Current != sContext) Install();
            Time.Advance(realDelta);
            RunPosted();

            sFixedAccumulator += Time.deltaTime;
            int steps = 0;
            while (sFixedAccumulator >= Time.fixedDeltaTime && steps++ < 10)
            {
                sFixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedTimeStep = true;
                // FixedUpdate runs here for every active behaviour whether or not its Start has
                // run yet, so a behaviour added before the first Tick gets FixedUpdate ahead of
                // Start; Unity calls Start before a behaviour's first FixedUpdate or Update.
                ForEachActive(mb => Messages.Call(mb, "FixedUpdate"));
                Time.inFixedTimeStep = false;
            }

            ForEachActive(mb => { if (!mb.mStarted) { mb.mStarted = true; Messages.Call(mb, "Start"); } });
            ForEachActive(mb => { if (mb.mStarted) Messages.Call(mb, "Update"); });
            RunPosted();
            RunInvokes();
            RunDelayed();
            StepRoutines(false);
            ForEachActive(mb => { if (mb.mStarted) Messages.Call(mb, "LateUpdate"); });
            StepRoutines(true);
            FlushDestroy();
            sBehaviours.RemoveAll(b => b.mDestroyed);
        }

        static void ForEachActive(Action<MonoBehaviour> action)
        {
            foreach (var mb in sBehaviours.ToArray())
                if (!mb.mDestroyed && mb.isActiveAndEnabled && mb.mAwoken) action(mb);
        }

        static void RunPosted()
        {
            int n = sPosted.Count;
            while (n-- > 0 && sPosted.TryDequeue(out var a)) Guard(a);
        }

        internal static void After(float seconds, Action action) { sDelayed.Add(new Delayed { Due = Time.time + seconds, Action = action }); }

        static void RunDelayed()
        {
            foreach (var d in sDelayed.Where(d => d.Due <= Time.time).ToList())
            {
                sDelayed.Remove(d);
                Guard(d.Action);
            }
        }

        internal static void DestroyAtEndOfFrame(Object obj) { if (!sToDestroy.Contains(obj)) sToDestroy.Add(obj); }

        static void FlushDestroy()
        {
            var list = sToDestroy.ToList();
            sToDestroy.Clear();
            foreach (var o in list) Guard(() => Object.DestroyNow(o));
        }

        // Invoke / InvokeRepeating
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            sInvokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.time + Math.Max(0f, time), Repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            sInvokes.RemoveAll(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return sInvokes.Any(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }
        static void RunInvokes()
        {
            foreach (var e in sInvokes.OrderBy(x => x.Due).ToList())
            {
                if (e.Due > Time.time || !sInvokes.Contains(e)) continue;
                if (e.Owner.mDestroyed) { sInvokes.Remove(e); continue; }
                if (e.Repeat > 0f) e.Due += e.Repeat; else sInvokes.Remove(e);
                var m = Messages.Find(e.Owner.GetType(), e.Method);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called."); continue; }
                Guard(() => m.Invoke(e.Owner, m.GetParameters().Length == 0 ? null : new object[] { null }));
            }
        }

        // Coroutines
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName = null)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { Owner = owner, MethodName = methodName, Root = routine };
            r.Handle = new Coroutine(r);
            r.Stack.Push(routine);
            sRoutines.Add(r);
            owner.mRoutines.Add(r);
            Advance(r);
            return r.Handle;
        }

        internal static void Stop(Coroutine c) { if (c?.Routine != null) Finish(c.Routine); }
        internal static void Stop(MonoBehaviour owner, IEnumerator e)
        {
            foreach (var r in owner.mRoutines.Where(r => r.Root == e || r.Stack.Contains(e)).ToList()) Finish(r);
        }
        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (var r in owner.mRoutines.Where(r => r.MethodName == name).ToList()) Finish(r);
        }
        internal static void StopRoutines(MonoBehaviour owner, bool onDeactivate)
        {
            foreach (var r in owner.mRoutines.ToList()) Finish(r);
        }
        static void Finish(Routine r)
        {
            r.Done = true;
            sRoutines.Remove(r);
            r.Owner.mRoutines.Remove(r);
        }

        static void StepRoutines(bool endOfFrame)
        {
            foreach (var r in sRoutines.ToList())
            {
                if (r.Done || r.EndOfFrame != endOfFrame) continue;
                if (!Ready(r)) continue;
                Advance(r);
            }
        }

        static bool Ready(Routine r)
        {
            switch (r.Waiting)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= r.WaitUntil;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= r.WaitUntil;
                case Coroutine c: return c.Routine == null || c.Routine.Done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                default: return true;
            }
        }

        static void Advance(Routine r)
        {
            r.Waiting = null;
            r.EndOfFrame = false;
            while (!r.Done)
            {
                if (r.Stack.Count == 0) { Finish(r); return; }
                var top = r.Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(r); return; }
                if (!moved) { r.Stack.Pop(); continue; }
                var y = top.Current;
                switch (y)
                {
                    case IEnumerator nested: r.Stack.Push(nested); continue;
                    case WaitForSeconds w: r.Waiting = w; r.WaitUntil = Time.time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: r.EndOfFrame = true; return;
                    default: r.Waiting = y; return;
                }
            }
        }

        /// <summary>Forgets every object, routine and timer (a host that starts the game again in one process calls it).</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.sAll.ToList()) if (go.transform.parent == null) Guard(() => Object.DestroyNow(go));
            sBehaviours.Clear(); sRoutines.Clear(); sInvokes.Clear(); sDelayed.Clear(); sToDestroy.Clear();
            while (sPosted.TryDequeue(out _)) { }
            sFixedAccumulator = 0;
            Time.Reset();
        }
    }

    public static class Time
    {
        static float sTimeScale = 1f;
        static float sDeltaTime;
        /// <summary>The frame's scaled time; inside FixedUpdate the fixed step, as in Unity.</summary>
        public static float deltaTime { get { return inFixedTimeStep ? fixedDeltaTime : sDeltaTime; } private set { sDeltaTime = value; } }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// This stub does not move time during the fixed steps, so reading it inside FixedUpdate
        /// gives the frame's time; Unity gives the fixed-step time there.
        /// </summary>
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; private set; }
        internal static bool inFixedTimeStep;
        public static float timeScale { get { return sTimeScale; } set { sTimeScale = Math.Max(0f, value); } }

        internal static void Advance(float real)
        {
            frameCount++;
            realtimeSinceStartup += real;
            unscaledDeltaTime = Math.Min(real, maximumDeltaTime);
            unscaledTime += unscaledDeltaTime;
            deltaTime = unscaledDeltaTime * sTimeScale;
            time += deltaTime;
        }
        internal static void Reset()
        {
            sTimeScale = 1f; deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; frameCount = 0;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal PlayerLoop.Routine Routine;
        internal Coroutine(PlayerLoop.Routine r) { Routine = r; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float mUntil = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (mUntil < 0f) mUntil = Time.realtimeSinceStartup + waitTime;
                return Time.realtimeSinceStartup < mUntil;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> mCompleted;
        public bool isDone { get; protected internal set; }
        public float progress { get; protected internal set; }
        public int priority { get; set; }
        public virtual bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else mCompleted += value; }
            remove { mCompleted -= value; }
        }
        protected internal void Complete()
        {
            progress = 1f;
            isDone = true;
            var c = mCompleted; mCompleted = null;
            c?.Invoke(this);
        }
    }
}
