// Stand-in for QFramework's Singleton and MonoSingleton: one instance of a class or component, made on first use.
using System;
using UnityEngine;

namespace QFramework
{
    /// <summary>A plain singleton, made with its (private) parameterless constructor on first use.</summary>
    public abstract class Singleton<T> where T : class
    {
        static T sInstance;

        public static T Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = (T)Activator.CreateInstance(typeof(T), true);
                    (sInstance as Singleton<T>)?.OnSingletonInit();
                }
                return sInstance;
            }
        }

        public virtual void OnSingletonInit() { }
    }

    /// <summary>
    /// A component singleton. Instance answers the live component of type T (one added by hand counts), or makes a
    /// GameObject named after T carrying it. Every other MonoSingleton name in the game forwards here.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : Component
    {
        static T sInstance;

        public static T Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = FindObjectOfType<T>();
                    if (sInstance == null)
                    {
                        var go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        sInstance = go.AddComponent<T>();
                    }
                    (sInstance as MonoSingleton<T>)?.OnSingletonInit();
                }
                return sInstance;
            }
        }

        public virtual void OnSingletonInit() { }
    }
}
