// Stand-in for UnityEngine.Events: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Runtime listeners only; an exception in one is logged and the others still run, as in Unity.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> mListeners = new List<Delegate>();
        public void RemoveAllListeners() { mListeners.Clear(); }
        /// <summary>Adds any delegate whose parameters fit the event (a binding engine's way in).</summary>
        public void AddDelegate(Delegate d) { mListeners.Add(d); }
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
        public void Invoke() { Raise(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { mListeners.Add(call); }
        public void Invoke(T0 arg0) { Raise(arg0); }
    }

}
