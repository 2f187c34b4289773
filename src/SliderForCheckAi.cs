/*
 * Logs each pointer click, down, up and exit event it receives as an error-level message, so the
 * pointer events reaching this object show in the console.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SliderForCheckAi : MonoBehaviour , IPointerClickHandler , IPointerDownHandler , IPointerUpHandler , IPointerExitHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.LogError("OnPointerClick");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.LogError("OnPointerDown");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.LogError("OnPointerExit");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.LogError("OnPointerUp");
    }
}
