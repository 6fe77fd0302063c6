// Host-facing stand-in for Unity's input module: one mouse pointer over UI objects, sending the pointer events.
// It also moves Input's mouse and left button, so the game's own Input reads see the same pointer.
using System;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public static class PointerInput
    {
        // Pixels the pointer must move while pressed before a drag begins (Unity's default threshold).
        public const float DragThreshold = 10f;

        private static PointerEventData s_Data;
        // The pointer's event data (position, delta, press and drag targets), reused for every event as Unity does.
        public static PointerEventData Data => s_Data ??= new PointerEventData(null) { eligibleForClick = false };

        // True while the left button is held.
        public static bool IsPressed { get; private set; }

        // Moves the pointer to screen position pos over UI object over (null = the world): exit/enter down the changed
        // part of the hierarchy, then BeginDrag (past the threshold) and Drag to the drag target while pressed.
        public static void MoveTo(Vector2 pos, GameObject over)
        {
            var d = Data;
            d.delta = pos - d.position;
            d.position = pos;
            Input.SetMouse(pos);
            EventSystem.hoveredObject = over;
            d.pointerCurrentRaycast = new RaycastResult { gameObject = over, screenPosition = pos };
            ChangeHover(over);
            if (!IsPressed || d.pointerDrag == null) return;
            if (!d.dragging && (pos - d.pressPosition).magnitude >= DragThreshold)
            {
                Execute<IBeginDragHandler>(d.pointerDrag, h => h.OnBeginDrag(d));
                d.dragging = true;
                if (d.pointerPress != d.pointerDrag)
                {
                    Execute<IPointerUpHandler>(d.pointerPress, h => h.OnPointerUp(d));
                    d.eligibleForClick = false;
                    d.pointerPress = null;
                }
            }
            if (d.dragging) Execute<IDragHandler>(d.pointerDrag, h => h.OnDrag(d));
        }

        // Presses the left button where the pointer is: PointerDown to the first handler up the hierarchy.
        public static void Press()
        {
            var d = Data;
            GameObject over = Alive(EventSystem.hoveredObject);
            IsPressed = true;
            Input.SetButton(0, true);
            d.button = PointerEventData.InputButton.Left;
            d.pressPosition = d.position;
            d.delta = Vector2.zero;
            d.dragging = false;
            d.eligibleForClick = true;
            d.clickCount = 1;
            GameObject pressed = ExecuteHierarchy<IPointerDownHandler>(over, h => h.OnPointerDown(d));
            d.pointerPress = pressed ?? FindHandler<IPointerClickHandler>(over);
            d.pointerDrag = FindHandler<IDragHandler>(over);
        }

        // Releases it: PointerUp to the pressed object, Click if the pointer is still over it and no drag took it,
        // Drop on what is under the pointer and EndDrag to the dragged object if dragging.
        public static void Release()
        {
            if (!IsPressed) return;
            var d = Data;
            GameObject over = Alive(EventSystem.hoveredObject);
            IsPressed = false;
            Input.SetButton(0, false);
            Execute<IPointerUpHandler>(d.pointerPress, h => h.OnPointerUp(d));
            if (d.pointerPress != null && d.eligibleForClick && FindHandler<IPointerClickHandler>(over) == d.pointerPress)
                Execute<IPointerClickHandler>(d.pointerPress, h => h.OnPointerClick(d));
            else if (d.dragging)
                ExecuteHierarchy<IDropHandler>(over, h => h.OnDrop(d));
            if (d.dragging) Execute<IEndDragHandler>(d.pointerDrag, h => h.OnEndDrag(d));
            d.eligibleForClick = false;
            d.dragging = false;
            d.pointerPress = null;
            d.pointerDrag = null;
        }

        // Puts the pointer over go, at its transform's position.
        public static void Hover(GameObject go) => MoveTo(go != null ? (Vector2)go.transform.position : Data.position, go);

        // A player's click on go: hover, press, release.
        public static void Click(GameObject go) { Hover(go); Press(); Release(); }

        // Whether a click on go reaches a handler that takes it (a Selectable must be active and interactable).
        public static bool IsClickable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy || !CanvasGroup.AllAllow(go, g => g.blocksRaycasts)) return false;
            GameObject h = FindHandler<IPointerClickHandler>(go);
            if (h == null) return false;
            var s = h.GetComponent<Selectable>();
            return s == null || s.IsClickable();
        }

        // Types text into the InputField on go (if it is active and interactable) and ends the edit: onValueChanged, onEndEdit.
        public static bool Type(GameObject go, string text)
        {
            var field = go != null ? go.GetComponent<InputField>() : null;
            if (field == null || !field.IsClickable()) return false;
            field.text = text;
            field.onEndEdit.Invoke(field.text);
            return true;
        }

        // Forgets the pointer's state (a new scene or test).
        public static void Reset() { s_Data = null; IsPressed = false; EventSystem.hoveredObject = null; Input.SetButton(0, false); }

        // Exit to the old hovered object and its parents below the common parent, then enter likewise to the new ones.
        private static void ChangeHover(GameObject over)
        {
            var d = Data;
            GameObject old = Alive(d.pointerEnter);
            over = Alive(over);
            if (old == over) return;
            Transform common = null;
            for (Transform t = over != null ? over.transform : null; t != null && common == null; t = t.parent)
                if (old != null && old.transform.IsChildOf(t)) common = t;
            for (Transform t = old != null ? old.transform : null; t != null && t != common; t = t.parent)
                Execute<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(d));
            d.pointerEnter = over;
            for (Transform t = over != null ? over.transform : null; t != null && t != common; t = t.parent)
                Execute<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(d));
        }

        private static GameObject Alive(GameObject go) => go != null ? go : null;

        private static bool Takes<T>(Component c) => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled);

        // Calls f on every active, enabled component of go that implements T; true if there was one.
        // A handler's exception is logged and the others still run, as Unity's event dispatch does.
        private static bool Execute<T>(GameObject go, Action<T> f)
        {
            if (go == null) return false;
            bool any = false;
            foreach (var c in go.GetComponents<Component>())
                if (Takes<T>(c))
                {
                    any = true;
                    try { f((T)(object)c); } catch (Exception e) { Debug.LogException(e); }
                }
            return any;
        }

        // The first object from go up through its parents with a component that takes T.
        private static GameObject FindHandler<T>(GameObject go)
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
                foreach (var c in t.GetComponents<Component>())
                    if (Takes<T>(c)) return t.gameObject;
            return null;
        }

        private static GameObject ExecuteHierarchy<T>(GameObject go, Action<T> f)
        {
            GameObject h = FindHandler<T>(go);
            return Execute(h, f) ? h : null;
        }
    }
}
