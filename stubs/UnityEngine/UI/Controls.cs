// Stand-in for the Unity engine (UnityEngine.UI Slider, Scrollbar, Dropdown, InputField; uGUI): value
// controls that keep their value within range and fire onValueChanged when it changes (a slider by a drag too).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        float m_Min, m_Max = 1f, m_Value;
        SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        /// <summary>
        /// A plain property here, so turning wholeNumbers on does not round a value that is already
        /// stored; Unity's setter applies the current value again.
        /// </summary>
        public bool wholeNumbers { get; set; }
        public float minValue { get => m_Min; set { m_Min = value; Set(m_Value, true); } }
        public float maxValue { get => m_Max; set { m_Max = value; Set(m_Value, true); } }
        public virtual float value { get => m_Value; set => Set(value, true); }
        public virtual void SetValueWithoutNotify(float input) => Set(input, false);

        // A drag sets the value where the finger is along the slider's rect (its position taken in the slider's own space,
        // no layout here): the left edge is the minimum, the right edge the maximum.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable() || !(transform is RectTransform rt)) return;
            value = Mathf.Lerp(m_Min, m_Max, Mathf.Clamp01((eventData.position.x - rt.rect.x) / rt.rect.width));
        }

        void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, m_Min, m_Max);
            if (wholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            if (notify) m_OnValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        float m_Value, m_Size = 0.2f;
        int m_Steps;
        ScrollEvent m_OnValueChanged = new ScrollEvent();
        public ScrollEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }
        public int numberOfSteps { get => m_Steps; set { m_Steps = value; this.value = m_Value; } }
        public float value
        {
            get
            {
                float v = m_Value;
                if (m_Steps > 1) v = Mathf.Round(v * (m_Steps - 1)) / (m_Steps - 1);
                return v;
            }
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_Value == v) return;
                m_Value = v;
                m_OnValueChanged.Invoke(this.value);
            }
        }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        int m_Value;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public int value { get => m_Value; set => Set(value, true); }
        public void SetValueWithoutNotify(int input) => Set(input, false);
        public void AddOptions(List<string> options) { foreach (var o in options) this.options.Add(new OptionData(o)); }

        void Set(int input, bool notify)
        {
            int v = Mathf.Clamp(input, 0, options.Count - 1);
            if (options.Count == 0) v = 0;
            if (m_Value == v) return;
            m_Value = v;
            if (notify) onValueChanged.Invoke(v);
        }

        // Opening the list needs the template; no list is shown here.
        public virtual void OnPointerClick(PointerEventData eventData) { }
    }

    public class InputField : Selectable, IPointerClickHandler
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        string m_Text = "";
        bool m_Focused;
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        SubmitEvent m_OnEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public OnValidateInput onValidateInput { get; set; }
        public Graphic placeholder { get; set; }
        public Text textComponent { get; set; }
        public int characterLimit { get; set; }
        public bool isFocused => m_Focused;

        public string text
        {
            get => m_Text;
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (m_Text == v) return;
                m_Text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }

        // Typed characters pass through onValidateInput, as a keyboard would send them.
        public void AppendText(string input)
        {
            foreach (char c in input)
            {
                char ch = onValidateInput != null ? onValidateInput(m_Text, m_Text.Length, c) : c;
                if (ch != '\0') text = m_Text + ch;
            }
        }

        // Focus is taken on the next frame's LateUpdate, as the keyboard opens then.
        bool m_ShouldActivate;
        public void ActivateInputField() { m_ShouldActivate = true; }
        protected virtual void LateUpdate()
        {
            if (!m_ShouldActivate) return;
            m_ShouldActivate = false;
            m_Focused = true;
        }
        public void DeactivateInputField()
        {
            m_ShouldActivate = false;
            if (!m_Focused) return;
            m_Focused = false;
            onEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) ActivateInputField(); }
    }
}
