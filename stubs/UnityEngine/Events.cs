// Stand-in for UnityEngine.Events: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>Runtime listeners only; an exception in one is logged and the others still run, as in Unity.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> mListeners = new List<Delegate>();
        public void RemoveAllListeners() { mListeners.Clear(); }
        public int GetPersistentEventCount() { return 0; }
        /// <summary>How many listeners it has now (the host's view).</summary>
        public int ListenerCount { get { return mListeners.Count; } }
        /// <summary>Adds any delegate whose parameters fit the event (a binding engine's way in).</summary>
        public void AddDelegate(Delegate d) { mListeners.Add(d); }
        public void RemoveDelegate(Delegate d) { mListeners.Remove(d); }
        protected void Raise(params object[] args)
        {
            foreach (var d in mListeners.ToArray())
            {
                var n = d.GetType().GetMethod("Invoke").GetParameters().Length;
                var fitted = new object[n];
                Array.Copy(args, fitted, Math.Min(n, args.Length));
                try { d.DynamicInvoke(fitted); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { mListeners.Add(call); }
        public void RemoveListener(UnityAction call) { mListeners.Remove(call); }
        public void Invoke() { Raise(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { mListeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { mListeners.Remove(call); }
        public void Invoke(T0 arg0) { Raise(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { mListeners.Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { mListeners.Remove(call); }
        public void Invoke(T0 arg0, T1 arg1) { Raise(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { mListeners.Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { mListeners.Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { Raise(arg0, arg1, arg2); }
    }
}
