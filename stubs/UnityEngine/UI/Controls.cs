// Stand-in for Unity's UI controls (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, ScrollRect,
// InputField, Dropdown): plain data holders, nothing drawn; their events invoke their listeners, and the host
// presses, ticks, types and drags through the members below.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        [SerializeField] Graphic m_TargetGraphic;
        // unset, it is the Graphic beside it (as the editor wires a new Selectable)
        public Graphic targetGraphic { get => m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>(); set => m_TargetGraphic = value; }
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }

        // Interactable unless a CanvasGroup above it (up to one that ignores its parents) says no.
        public bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        // A tap: onClick runs when the button is active, enabled and interactable.
        public void Press()
        {
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
        /// <summary>
        /// Any click presses, whatever eventData holds, where Unity's Button reacts only to the
        /// left button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => Press();
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        [SerializeField] bool m_IsOn;
        ToggleGroup m_Group;

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.toggles.Remove(this);
                m_Group = value;
                if (IsActive()) Register();
            }
        }

        // an enabled toggle is counted by its group, as in the engine
        void Register()
        {
            if (m_Group == null || m_Group.toggles.Contains(this)) return;
            m_Group.toggles.Add(this);
            if (m_IsOn) m_Group.NotifyToggleOn(this);
        }
        protected override void OnEnable() => Register();
        protected override void OnDisable() => m_Group?.toggles.Remove(this);

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                // the group keeps one on unless it allows none
                if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this)) return;
                m_IsOn = value;
                if (value) m_Group?.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any button flips it, as eventData is not read, where Unity's Toggle reacts only to
            // the left button.
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }

        internal bool AnyOtherOn(Toggle t) => toggles.Exists(o => o != t && o.isOn);
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in toggles.ToArray())
                if (t != toggle && t.isOn) { bool keep = allowSwitchOff; allowSwitchOff = true; t.isOn = false; allowSwitchOff = keep; }
        }
        public bool AnyTogglesOn() => toggles.Exists(t => t.isOn);
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] RectTransform m_HandleRect;
        /// <summary>
        /// Only stored: the handle is not moved when the value changes, where Unity's Slider places
        /// it by the value.
        /// </summary>
        public RectTransform handleRect { get => m_HandleRect; set => m_HandleRect = value; }

        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value); } }
        public float value { get => m_Value; set => Set(value); }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) v = Mathf.RoundToInt(v);
            if (v == m_Value) return;
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        float m_Value;
        public float value
        {
            get => m_Value;
            set { float v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    // The content moves by the drag; onValueChanged runs in LateUpdate when it has moved, as in the engine.
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        [SerializeField] RectTransform m_Content, m_Viewport;
        public RectTransform content { get => m_Content; set => m_Content = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        /// <summary>
        /// Only stored: dragging does not set it and nothing moves the content by it, where Unity's
        /// ScrollRect sets it from drags and keeps moving by it for inertia.
        /// </summary>
        public Vector2 velocity { get; set; }

        Vector2 dragStartPointer, dragStartContent;
        Vector3? prevContent;

        RectTransform View => viewport != null ? viewport : transform as RectTransform;

        float GetNormalized(int axis)
        {
            if (content == null || View == null) return 0f;
            float viewMin = axis == 0 ? View.rect.xMin : View.rect.yMin;
            float viewSize = axis == 0 ? View.rect.width : View.rect.height;
            float contentMin = axis == 0 ? content.localPosition.x + content.rect.xMin : content.localPosition.y + content.rect.yMin;
            float contentSize = axis == 0 ? content.rect.width : content.rect.height;
            if (contentSize <= viewSize) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        void SetNormalized(float value, int axis)
        {
            if (content == null || View == null) return;
            float viewMin = axis == 0 ? View.rect.xMin : View.rect.yMin;
            float viewSize = axis == 0 ? View.rect.width : View.rect.height;
            float contentMin = axis == 0 ? content.localPosition.x + content.rect.xMin : content.localPosition.y + content.rect.yMin;
            float contentSize = axis == 0 ? content.rect.width : content.rect.height;
            float offset = viewMin - value * (contentSize - viewSize) - contentMin;
            var p = content.localPosition;
            if (axis == 0) p.x += offset; else p.y += offset;
            content.localPosition = p;
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public Vector2 normalizedPosition => new Vector2(GetNormalized(0), GetNormalized(1));

        public void StopMovement() => velocity = Vector2.zero;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (content == null) return;
            dragStartPointer = eventData.position;
            dragStartContent = content.anchoredPosition;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content == null) return;
            // The content follows the pointer with no bounds or elastic pull, where Unity's
            // ScrollRect by default springs it back inside the view.
            var moved = dragStartContent + (eventData.position - dragStartPointer);
            var p = content.anchoredPosition;
            content.anchoredPosition = new Vector2(horizontal ? moved.x : p.x, vertical ? moved.y : p.y);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { }

        protected virtual void LateUpdate()
        {
            if (content == null) return;
            var now = content.localPosition;
            if (prevContent.HasValue && prevContent.Value != now) onValueChanged.Invoke(normalizedPosition);
            prevContent = now;
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        /// <summary>
        /// Nothing here invokes onEndEdit, where Unity's InputField raises it when editing ends.
        /// </summary>
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public int characterLimit { get; set; }
        string m_Text = "";

        public string text
        {
            get => m_Text;
            set
            {
                var v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == m_Text) return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();
        [SerializeField] Text m_CaptionText;
        public Text captionText { get => m_CaptionText; set => m_CaptionText = value; }
        int m_Value;

        public int value
        {
            get => m_Value;
            set
            {
                int v = Mathf.Clamp(value, 0, options.Count - 1);
                if (v == m_Value) return;
                m_Value = v;
                RefreshShownValue();
                onValueChanged.Invoke(v);
            }
        }
        /// <summary>
        /// The caption is not refreshed here, where Unity's ClearOptions also calls
        /// RefreshShownValue, so captionText keeps its old text until that runs.
        /// </summary>
        public void ClearOptions() { options.Clear(); m_Value = 0; }
        public void RefreshShownValue()
        {
            if (captionText != null) captionText.text = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)].text : "";
        }
    }
}
