/*
 * Wrappers that let Unity's serializer handle a List<T> or a Dictionary. The dictionary form
 * copies keys and values into two parallel serialized lists before saving, rebuilds the dictionary
 * from them after loading, and exposes it through ToDictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
   
[Serializable] 
public class Serialization<T> {
	[SerializeField]
	List<T> target;
	public List<T> ToList() { return target; }
	
	public Serialization(List<T> target) {
		this.target = target;
	}
}
   
[Serializable] 
public class Serialization<TKey, TValue> : ISerializationCallbackReceiver {
	[SerializeField]
	List<TKey> keys;
	[SerializeField]
	List<TValue> values;
	// 将target作为字典数据的中转过程
	Dictionary<TKey, TValue> target;
	// 最终能使用的是通过ToDictionary方法转换之后的字典数据
	public Dictionary<TKey, TValue> ToDictionary() { return target; }
	
	public Serialization(Dictionary<TKey, TValue> target) {
		this.target = target;
	}
	
	/// <summary>
	/// 在对象序列化之前的处理逻辑
	/// </summary>
	public void OnBeforeSerialize() {
		keys = new List<TKey>(target.Keys);
		values = new List<TValue>(target.Values);
	}
	
	/// <summary>
	/// 在对象反序列化之后的处理逻辑
	/// </summary>
	public void OnAfterDeserialize() {
		// Extra entries in the longer list are dropped, and a duplicate key makes Add throw.
		var count = Math.Min(keys.Count, values.Count);
		target = new Dictionary<TKey, TValue>(count);
		for (var i = 0; i < count; ++i) {
			target.Add(keys[i], values[i]);
		}
	}
}
