// Stand-in for UnityEngine.EventSystems: the event system, pointer event data, handler interfaces and ExecuteEvents.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components: the Unity messages as protected virtuals that subclasses override.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    /// <summary>
    /// Holds the selected object. No input module runs here: taps come from the host through ExecuteEvents,
    /// and a press that hits no UI should clear the selection (SetSelectedGameObject(null)) as an input module does.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        static EventSystem sCurrent;
        GameObject mSelected;

        /// <summary>The live event system; one is made on first use if there is none.</summary>
        public static EventSystem current
        {
            get
            {
                if (sCurrent == null)
                {
                    var go = new GameObject("EventSystem");
                    DontDestroyOnLoad(go);
                    sCurrent = go.AddComponent<EventSystem>();
                }
                return sCurrent;
            }
        }

        public GameObject currentSelectedGameObject { get { return mSelected; } }

        public void SetSelectedGameObject(GameObject selected) { mSelected = selected; }

        /// <summary>Nothing is drawn here, so a raycast finds nothing.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }

        protected override void OnEnable() { if (sCurrent == null) sCurrent = this; }
        protected override void OnDestroy() { if (sCurrent == this) sCurrent = null; }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public InputButton button { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    /// <summary>Sends an event to the components of one object that handle it.</summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, e) => h.OnSubmit(e);

        /// <summary>Calls the handler on each active, enabled component of target that implements T; true if any did.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            bool handled = false;
            foreach (var c in target.GetComponents<Component>())
            {
                if (!(c is T handler) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                try { functor(handler, eventData); }
                catch (System.Exception e) { Debug.LogException(e); }
                handled = true;
            }
            return handled;
        }

        /// <summary>True if target has an active, enabled component that implements T.</summary>
        public static bool CanHandleEvent<T>(GameObject target) where T : IEventSystemHandler
        {
            foreach (var c in target.GetComponents<Component>())
            {
                if (c is T && !(c is Behaviour b && !b.isActiveAndEnabled)) return true;
            }
            return false;
        }
    }

    /// <summary>Its entries are set in scenes; nothing here adds any.</summary>
    public class EventTrigger : MonoBehaviour { }
}
