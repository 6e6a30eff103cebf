// Stand-in for the Unity engine (UnityEngine.UI Selectable, Button, Toggle, ToggleGroup, SpriteState; uGUI): controls
// whose pointer handlers really fire their events (Button.onClick, Toggle.onValueChanged) when interactable.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite selectedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

        public bool interactable { get; set; } = true;
        public Transition transition { get; set; } = Transition.ColorTint;
        public SpriteState spriteState { get; set; }
        public Graphic targetGraphic { get; set; }

        protected bool isPointerDown { get; private set; }
        protected bool isPointerInside { get; private set; }

        // Interactable unless a parent CanvasGroup turns interaction off.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) break;
                }
            }
            return true;
        }

        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es != null) es.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) Select();
            isPointerDown = true;
        }
        public virtual void OnPointerUp(PointerEventData eventData) { isPointerDown = false; }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        /// <summary>
        /// In this stub a click with any pointer button fires onClick; Unity ignores every button
        /// but the left one.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        // the group it is one of (a toggle turned on turns the group's others off, each notifying, before it notifies)
        public ToggleGroup group;
        bool m_IsOn;

        public bool isOn { get => m_IsOn; set => Set(value, true); }
        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        /// <summary>
        /// Unlike Unity's Toggle, this Set lets code turn off the on toggle of a group that does
        /// not allow switching off, since only the click handler refuses that. A silent set still
        /// makes the group's other toggles notify their change.
        /// </summary>
        void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (value && group != null) group.NotifyToggleOn(this);
            if (notify) onValueChanged.Invoke(m_IsOn);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable() || (isOn && group != null && !group.allowSwitchOff)) return;
            isOn = !isOn;
        }
    }

    // The toggles (of its object tree) whose group it is: one of them on at a time (a touch does not turn the one on
    // off, unless allowSwitchOff).
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var other in transform.root.GetComponentsInChildren<Toggle>(true))
                if (other != toggle && other.group == this) other.isOn = false;
        }
    }
}
