// Stand-in for UnityEngine.UI's interactive widgets: Selectable, Button, Toggle, InputField, Slider.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A widget that takes presses; a press selects it in the event system, as in Unity.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        bool mInteractable = true;
        public bool interactable { get { return mInteractable; } set { mInteractable = value; } }
        /// <summary>
        /// Only the widget's own flag counts here, whereas Unity also gives false when a parent
        /// CanvasGroup disallows interaction.
        /// </summary>
        public virtual bool IsInteractable() { return mInteractable; }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsInteractable()) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent mOnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return mOnClick; } set { mOnClick = value; } }

        void Press()
        {
            if (IsActive() && IsInteractable()) mOnClick.Invoke();
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) Press();
        }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    /// <summary>
    /// Submit does not flip this toggle and it takes no toggle group here, unlike Unity's Toggle,
    /// which handles submit and can belong to a ToggleGroup.
    /// </summary>
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool mIsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>Setting a different value raises onValueChanged.</summary>
        public bool isOn
        {
            get { return mIsOn; }
            set
            {
                if (mIsOn == value) return;
                mIsOn = value;
                onValueChanged.Invoke(value);
            }
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    /// <summary>
    /// Nothing here takes keystrokes or raises onEndEdit on its own, unlike Unity's InputField,
    /// which edits text from key input and raises onEndEdit itself when editing ends.
    /// </summary>
    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        string mText = "";
        OnChangeEvent mOnValueChanged = new OnChangeEvent();
        SubmitEvent mOnEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged { get { return mOnValueChanged; } set { mOnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return mOnEndEdit; } set { mOnEndEdit = value; } }

        /// <summary>Setting a different text raises onValueChanged; the host raises onEndEdit when typing ends.</summary>
        public string text
        {
            get { return mText; }
            set
            {
                value = value ?? "";
                if (mText == value) return;
                mText = value;
                mOnValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float mValue;
        RectTransform mHandleRect;
        SliderEvent mOnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged { get { return mOnValueChanged; } set { mOnValueChanged = value; } }
        /// <summary>Kept between 0 and 1; a change raises onValueChanged.</summary>
        public float value
        {
            get { return mValue; }
            set
            {
                // The range is fixed at 0 to 1 here, whereas Unity clamps to minValue and
                // maxValue, which default to 0 and 1 and can be changed.
                value = Mathf.Clamp01(value);
                if (mValue == value) return;
                mValue = value;
                mOnValueChanged.Invoke(value);
            }
        }
        /// <summary>The handle; on a blank stand-in object, a child made on first use.</summary>
        public RectTransform handleRect
        {
            get { return mHandleRect ?? (mHandleRect = PlaceholderParts.Child(this, "Handle")); }
            set { mHandleRect = value; }
        }
    }

    /// <summary>Parts that a widget's prefab would have carried, made for a blank stand-in object.</summary>
    static class PlaceholderParts
    {
        internal static RectTransform Child(Component owner, string name)
        {
            if (!owner.gameObject.IsPlaceholder) return null;
            var go = Placeholder.Prefab(name);
            go.transform.SetParent(owner.transform, false);
            return (RectTransform)go.transform;
        }
    }
}
