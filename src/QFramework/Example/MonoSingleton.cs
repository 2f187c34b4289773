using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// QFramework.Example 中的 MonoSingleton 名字; 实例由 QFramework.MonoSingleton 管理
	/// </summary>
	public abstract class MonoSingleton<T> : global::MonoSingleton<T> where T : Component
	{
	}
}
