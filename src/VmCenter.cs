/*
 * Keeps one view model per type in a static dictionary keyed by the type's name, creating it on
 * first request; Clean drops them all so that later requests build fresh instances.
 */
using System.Collections.Generic;
using UnityEngine;
using  Loxodon.Framework.ViewModels;
using QFramework;


public class VmCenter : QFramework.Singleton<VmCenter>
{
    static Dictionary<string, VmBase> mDicVm = new Dictionary<string, VmBase>();
    public static T GetVm<T>() where T : VmBase, new()
    {
        string key = typeof(T).ToString();
        if (mDicVm.ContainsKey(key))
        {
            return mDicVm[key] as T;
        }
        T vm = new T();
        mDicVm.Add(key, vm);

        return mDicVm[key] as T;
    }
    public static void Clean()
    {
        mDicVm.Clear();
    }
}
