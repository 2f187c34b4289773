// Stand-in for QFramework's TypeEventSystem: events keyed by their type, sent to the handlers registered for it.
using System;
using System.Collections.Generic;

namespace QFramework
{
    public static class TypeEventSystem
    {
        static readonly Dictionary<Type, List<Delegate>> sHandlers = new Dictionary<Type, List<Delegate>>();

        public static void Register<T>(Action<T> onEvent)
        {
            if (!sHandlers.TryGetValue(typeof(T), out var list)) sHandlers[typeof(T)] = list = new List<Delegate>();
            list.Add(onEvent);
        }

        public static void UnRegister<T>(Action<T> onEvent)
        {
            if (sHandlers.TryGetValue(typeof(T), out var list)) list.Remove(onEvent);
        }

        public static void Send<T>() where T : new() { Send(new T()); }

        /// <summary>Calls each handler registered when the send began, in order; a handler may register or unregister others.</summary>
        public static void Send<T>(T e)
        {
            if (!sHandlers.TryGetValue(typeof(T), out var list)) return;
            foreach (Action<T> handler in list.ToArray()) handler(e);
        }
    }
}
