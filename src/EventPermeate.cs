using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Forwards pointer down, up and click to the target object when it lies under the pointer. The
/// target is hidden in the inspector, so it must be set from code.
/// </summary>
public class EventPermeate : MonoBehaviour , IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// 保存需要穿透的按钮
    /// </summary>
    [HideInInspector]
    public GameObject target;
    /// <summary>
    /// 检测到按下事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        PassEvent(eventData, ExecuteEvents.pointerDownHandler);
    }

    /// <summary>
    /// 检测到抬起事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        PassEvent(eventData, ExecuteEvents.pointerUpHandler);
    }

    /// <summary>
    /// 检测到点击事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // A click sends submit first, only when the target has no click handler, and then click.
        if (target == null || !ExecuteEvents.CanHandleEvent<IPointerClickHandler>(target))
            PassEvent(eventData, ExecuteEvents.submitHandler);
        PassEvent(eventData, ExecuteEvents.pointerClickHandler);
    }

    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
    {
        List<RaycastResult> results = new List<RaycastResult>();
        // RaycastAll returns every object under the pointer, not only the topmost, so a target
        // beneath this object can still be found.
        EventSystem.current.RaycastAll(data, results);//获取点击后射线检测的目标GameObject的集合

        GameObject current = data.pointerCurrentRaycast.gameObject;

        for (int i = 0; i < results.Count; i++)
        {
            // Only the first match receives the event. If the target is null or not hit, nothing
            // is forwarded.
            if (target == results[i].gameObject)//是否是需要穿透的对象
            {
                ExecuteEvents.Execute(results[i].gameObject, data, function);
                //触发 需要穿透的GameObject对象的 事件
                return;
            }
        }
    }
}
