using UnityEngine;

/// <summary>
/// UI 核心单例的类型, 列表项以 using static 引入
/// </summary>
public class UiCore : MonoBehaviour
{
}
