// Stand-in for UnityEngine.EventSystems (EventSystem, event data, handler interfaces, EventTrigger); the host plays the input module.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        private static EventSystem s_Fallback;

        // The UI object under the host's pointer (null: over the world). PointerInput.MoveTo sets it and sends enter/exit.
        public static GameObject hoveredObject;

        // The first enabled EventSystem; a scene without one gets one made on first use.
        public static EventSystem current
        {
            get
            {
                s_Systems.RemoveAll(s => s == null);
                if (s_Systems.Count > 0) return s_Systems[0];
                // When no EventSystem is enabled, this stub makes one on a new GameObject. In
                // Unity, current is then null.
                if (s_Fallback == null) s_Fallback = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_Fallback;
            }
            set { if (value == null) return; s_Systems.Remove(value); s_Systems.Insert(0, value); }
        }

        private void OnEnable() { if (!s_Systems.Contains(this)) s_Systems.Add(this); }
        private void OnDisable() => s_Systems.Remove(this);

        /// <summary>
        /// Unity asks the input module whether its pointer is over a UI object. Here the answer is
        /// whether RaycastAll finds any hit under hoveredObject.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            var hits = new List<RaycastResult>();
            RaycastAll(null, hits);
            return hits.Count > 0;
        }

        // The hovered object and its parents, front (deepest) first, each one that is active and has an enabled
        // raycastTarget Graphic under CanvasGroups that block raycasts. The position in eventData is not used.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            GameObject top = hoveredObject;
            if (top == null || !top.activeInHierarchy || !CanvasGroup.AllAllow(top, g => g.blocksRaycasts)) return;
            for (Transform t = top.transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<Graphic>();
                if (g != null && g.isActiveAndEnabled && g.raycastTarget)
                    raycastResults.Add(new RaycastResult
                    {
                        gameObject = t.gameObject,
                        index = raycastResults.Count,
                        screenPosition = eventData != null ? eventData.position : Vector2.zero,
                    });
            }
        }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped here. Unity keeps it, and the data's
        /// currentInputModule and selectedObject come from it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public bool eligibleForClick { get; set; }
        public bool dragging { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public int index;
        public Vector2 screenPosition;
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
        Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    // Passes each pointer event it receives to the entries registered for that event type, in order.
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] private List<Entry> m_Delegates;
        public List<Entry> triggers { get => m_Delegates ??= new List<Entry>(); set => m_Delegates = value; }

        /// <summary>
        /// Only the nine pointer and drag handlers below call Run. So entries for Scroll,
        /// UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, Submit and Cancel never
        /// fire in this stub, while Unity's EventTrigger handles those events too.
        /// </summary>
        private void Run(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in triggers.ToArray())
                if (e != null && e.eventID == id) (e.callback ??= new TriggerEvent()).Invoke(data);
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => Run(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Run(EventTriggerType.PointerExit, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Run(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Run(EventTriggerType.PointerClick, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Run(EventTriggerType.BeginDrag, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Run(EventTriggerType.Drag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Run(EventTriggerType.EndDrag, eventData);
        public virtual void OnDrop(PointerEventData eventData) => Run(EventTriggerType.Drop, eventData);
    }
}
