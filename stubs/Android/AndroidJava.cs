// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable): every call goes to the simulated phone in AndroidPhone.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>A Java object on the phone: its class name, its fields, and calls answered by the phone's handlers for that class.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string mClassName;
        internal readonly Dictionary<string, object> mFields = new Dictionary<string, object>();
        /// <summary>What the object holds on the phone's side (a list's items, for one).</summary>
        internal object Native;

        public AndroidJavaObject(string className, params object[] args)
        {
            mClassName = className;
            AndroidPhone.Construct(this, args ?? new object[0]);
        }
        internal AndroidJavaObject(string className, bool isClass) { mClassName = className; }

        public void Call(string methodName, params object[] args) { AndroidPhone.Invoke(this, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return As<T>(AndroidPhone.Invoke(this, methodName, args)); }
        public T Get<T>(string fieldName) { return As<T>(mFields.TryGetValue(fieldName, out var v) ? v : null); }
        public void Set<T>(string fieldName, T val) { mFields[fieldName] = val; }
        public T GetStatic<T>(string fieldName) { return As<T>(AndroidPhone.GetStatic(mClassName, fieldName)); }
        public void Dispose() { }

        public override string ToString() { return mClassName; }

        static T As<T>(object value)
        {
            if (value == null) return default;
            if (value is T t) return t;
            try { return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { Debug.LogWarning("Android: " + value.GetType().Name + " is no " + typeof(T).Name); return default; }
        }
    }

    /// <summary>A Java class: its static fields and methods.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }

}
