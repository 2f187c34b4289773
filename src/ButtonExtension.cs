/*
 * Extends the UI Button with hold events: pointer down raises onPress once and sets mPressing,
 * Update raises it again every frame while held, and pointer up clears the flag and raises
 * onPressCancel once.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 长按按钮: 按住期间每帧 onPress, 松开 onPressCancel
/// </summary>
public class ButtonExtension : Button
{
    public ButtonClickedEvent onPress = new ButtonClickedEvent();
    public ButtonClickedEvent onPressCancel = new ButtonClickedEvent();

    bool mPressing;

    public override void OnPointerDown(PointerEventData eventData)
    {
        // The base call keeps the normal Button press visuals and click handling.
        base.OnPointerDown(eventData);
        mPressing = true;
        onPress.Invoke();
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (mPressing)
        {
            mPressing = false;
            onPressCancel.Invoke();
        }
    }

    private void Update()
    {
        if (mPressing)
        {
            onPress.Invoke();
        }
    }
}
