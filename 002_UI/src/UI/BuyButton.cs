/*
 * Wraps the sibling AnimationButton of a buy control. It exposes the button's click listener and
 * its interactable and touchable switches, and sets the label on a descendant named Text.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(AnimationButton))]
    public class BuyButton : MonoBehaviour
    {
        LocalizedText _text;
        AnimationButton _animationButton;

        protected virtual void Awake()
        {
            // The label is searched by name at any depth, so the label object must be called
            // exactly Text.
            _text = gameObject.FindDeepChild("Text").GetComponent<LocalizedText>();
            _animationButton = GetComponent<AnimationButton>();
        }

        public void SetText(string text)
        {
            _text?.SetText(text);
        }

        public void AddListener(UnityAction call)
        {
            _animationButton.OnClick.AddListener(call);
        }

        public void SetEnable(bool enable)
        {
            _animationButton.Interactable = enable;
        }

        public void SetTouchable(bool touchable)
        {
            _animationButton.Touchable = touchable;
        }
    }
}
