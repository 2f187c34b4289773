using UnityEngine;

namespace CL
{
    /// <summary>
    /// CL 的单例组件: Awake 时调用 MyAwake, SetActive 开关单例所在物体; 实例由 QFramework.MonoSingleton 管理
    /// </summary>
    public abstract class MonoSingleton<T> : global::MonoSingleton<T> where T : Component
    {
        private void Awake()
        {
            MyAwake();
        }

        protected virtual void MyAwake()
        {
        }

        public static void SetActive(bool active)
        {
            Instance.gameObject.SetActive(active);
        }
    }
}
