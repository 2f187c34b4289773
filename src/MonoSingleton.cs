using UnityEngine;

/// <summary>
/// 全局命名空间的 MonoSingleton, 同时引入 CL 和 QFramework 的文件用它; 实例由 QFramework.MonoSingleton 管理
/// </summary>
public abstract class MonoSingleton<T> : QFramework.MonoSingleton<T> where T : Component
{
}
