/*
 * Keeps one multicast delegate per EventType: AddListener combines the new callback into it, and
 * Broadcast invokes it only when its type is Action<T> for the argument type used.
 */
using System;
using System.Collections.Generic;

namespace CL
{
    /// <summary>
    /// 事件类型
    /// </summary>
    public enum EventType
    {
        ActionEnd,
    }

    /// <summary>
    /// 按事件类型广播, 监听者按添加顺序收到
    /// </summary>
    public static class EventCenter
    {
        static readonly Dictionary<EventType, Delegate> mEvents = new Dictionary<EventType, Delegate>();

        public static void AddListener<T>(EventType type, Action<T> callBack)
        {
            mEvents.TryGetValue(type, out var d);
            // Delegate.Combine throws if a listener with a different T was already added for this
            // type.
            mEvents[type] = Delegate.Combine(d, callBack);
        }

        public static void Broadcast<T>(EventType type, T arg)
        {
            if (mEvents.TryGetValue(type, out var d) && d is Action<T> callBack)
            {
                callBack(arg);
            }
        }
    }
}
