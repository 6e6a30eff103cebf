/*
 * Drives the lobby enter button through two animator states, Appearing and Normal. While it is
 * Appearing, the touch panel is off unless alwaysButtonActive is set. Start forces the serialized
 * state once. Each later enable replays Appearing, if an animator is assigned.
 */
using UI.ButtonComponents;
using UnityEngine;

namespace UI.MainLobby
{
    [DisallowMultipleComponent]
    public class EnterButton : BaseButton
    {
        [SerializeField]
        protected EnterButtonComponents.ButtonState _buttonState = EnterButtonComponents.ButtonState.Normal;

        public Animator ButtonAnimator;

        public bool alwaysButtonActive = false;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Skipped until the base class reports it is initialized, so the first enable leaves
            // the state to the forced call in Start.
            if (!_initialized)
            {
                return;
            }

            if (ButtonAnimator != null)
            {
                SetButtonState(EnterButtonComponents.ButtonState.Appearing, true);
            }
        }

        protected override void Start()
        {
            base.Start();
            SetButtonState(_buttonState, true);
        }

        public void SetButtonState(EnterButtonComponents.ButtonState state, bool bForce = false)
        {
            // Repeating the current state does nothing unless bForce is set; Start and OnEnable
            // force it so the animator is triggered again.
            if (_buttonState == state && !bForce)
            {
                return;
            }
            _buttonState = state;

            // Clears both triggers first, so a trigger that was set earlier and not yet used
            // cannot fire after the new one.
            ButtonAnimator.ResetTrigger("Appearing");
            ButtonAnimator.ResetTrigger("Normal");

            switch (_buttonState)
            {
                case EnterButtonComponents.ButtonState.Appearing: // Appearing
                    ButtonAnimator.SetTrigger("Appearing");
                    TouchPanel.SetActive(false);
                    break;
                case EnterButtonComponents.ButtonState.Normal: // Normal
                    ButtonAnimator.SetTrigger("Normal");
                    TouchPanel.SetActive(true);
                    break;
            }

            // alwaysButtonActive overrides the touch lock that Appearing applies.
            if (TouchPanel.activeSelf == false)
            {
                if (alwaysButtonActive)
                {
                    TouchPanel.SetActive(true);
                }
            }
        }
    }

}
