// Stand-in for UnityEngine.UI's Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar and InputField.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Takes pointer down/up/enter/exit itself, so they do not bubble past a control to its parents (as in Unity).
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        protected bool isPointerInside { get; private set; }
        protected bool isPointerDown { get; private set; }

        // Interactable itself and not switched off by a CanvasGroup above it.
        public virtual bool IsInteractable() => m_Interactable && CanvasGroup.AllAllow(gameObject, g => g.interactable);
        // What a pointer click needs: active, enabled and interactable.
        public bool IsClickable() => IsActive() && IsInteractable();

        /// <summary>
        /// Only records the press: Unity's Selectable also selects the object through the current
        /// EventSystem when it is interactable and navigable, and runs its transition; this stub
        /// does neither.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) isPointerDown = true; }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) isPointerDown = false; }
        public virtual void OnPointerEnter(PointerEventData eventData) => isPointerInside = true;
        public virtual void OnPointerExit(PointerEventData eventData) => isPointerInside = false;
    }

    /// <summary>
    /// There is no submit handler: Unity's Button also raises onClick on a Submit event.
    /// </summary>
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick ??= new ButtonClickedEvent(); set => m_OnClick = value; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsClickable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        [SerializeField] private ToggleEvent m_OnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged { get => m_OnValueChanged ??= new ToggleEvent(); set => m_OnValueChanged = value; }
        public bool isOn { get => m_IsOn; set => Set(value, true); }
        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        // Leaves the old group and joins the new one; an active toggle that is on turns the group's others off.
        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null && IsActive()) Join();
            }
        }

        private void Join()
        {
            m_Group.RegisterToggle(this);
            if (m_IsOn && m_Group.IsActive()) m_Group.NotifyToggleOn(this, true);
        }

        private void OnEnable() { if (m_Group != null) Join(); }
        private void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); }

        // In an active group that disallows switching off, the last toggle on stays on.
        private void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            bool grouped = m_Group != null && m_Group.IsActive() && IsActive();
            // A refused switch-off returns here without raising onValueChanged, unlike Unity,
            // whose Toggle stays on and still invokes onValueChanged with true.
            if (grouped && !value && !m_Group.allowSwitchOff && !m_Group.AnyTogglesOn(this)) return;
            m_IsOn = value;
            if (grouped && value) m_Group.NotifyToggleOn(this, notify);
            if (notify) onValueChanged.Invoke(m_IsOn);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsClickable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff;
        [NonSerialized] private List<Toggle> m_Toggles;
        private List<Toggle> Toggles => m_Toggles ??= new List<Toggle>();

        public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }

        public void RegisterToggle(Toggle t) { if (!Toggles.Contains(t)) Toggles.Add(t); }
        public void UnregisterToggle(Toggle t) => Toggles.Remove(t);

        // Turns every other registered toggle off.
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            // There is no membership check: Unity's ToggleGroup throws an ArgumentException when
            // the toggle passed is not registered with it.
            foreach (var t in Toggles.ToArray())
                if (t != toggle && t != null)
                {
                    if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
                }
        }

        public bool AnyTogglesOn() => AnyTogglesOn(null);
        internal bool AnyTogglesOn(Toggle except) => Toggles.Exists(t => t != except && t != null && t.isOn);

        // As Unity does on start: one toggle on when switching off is not allowed, never more than one.
        private void Start()
        {
            var on = Toggles.FindAll(t => t != null && t.isOn);
            for (int i = 1; i < on.Count; i++) on[i].isOn = false;
            if (on.Count == 0 && !m_AllowSwitchOff && Toggles.Count > 0) Toggles[0].isOn = true;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => m_OnValueChanged ??= new SliderEvent(); set => m_OnValueChanged = value; }
        // Changing a bound or wholeNumbers re-clamps the value, raising onValueChanged if it moves.
        public float minValue { get => m_MinValue; set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); } }
        public float maxValue { get => m_MaxValue; set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); } }
        public float value { get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; set => Set(value); }

        private void Set(float input)
        {
            float v = m_MinValue <= m_MaxValue ? Mathf.Clamp(input, m_MinValue, m_MaxValue) : Mathf.Clamp(input, m_MaxValue, m_MinValue);
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (v == m_Value) return;
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;
        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public ScrollEvent onValueChanged { get => m_OnValueChanged ??= new ScrollEvent(); set => m_OnValueChanged = value; }
        public float value
        {
            get => m_Value;
            set { float v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        public OnChangeEvent onValueChanged { get => m_OnValueChanged ??= new OnChangeEvent(); set => m_OnValueChanged = value; }
        /// <summary>
        /// Nothing in this stub invokes onEndEdit; in Unity it fires when editing of the field
        /// ends.
        /// </summary>
        public SubmitEvent onEndEdit { get => m_OnEndEdit ??= new SubmitEvent(); set => m_OnEndEdit = value; }
        // 0 means no limit; a longer text is cut to the limit.
        public string text
        {
            get => m_Text ?? "";
            set
            {
                // Only null and the character limit are handled: Unity's InputField also removes
                // null characters, strips line breaks from a single-line field and applies its
                // character validation.
                string v = value ?? "";
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text) return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
