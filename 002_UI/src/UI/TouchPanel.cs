/*
 * Passes pointer click, down, up and exit on to serializable UnityEvents, with optional
 * press-and-hold repeat. With repeat on, a held press waits DelayDuration seconds of unscaled
 * time, then raises PointerClickEvent with null event data every GapDuration seconds until
 * release. The click on release is dropped if repeating had already started. Click, disable and
 * destroy reset the counters and state.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI
{
    [Serializable]
    public class TouchPanelPointerEvent : UnityEvent<PointerEventData>
    {
    }

    [DisallowMultipleComponent]
    public class TouchPanel : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public TouchPanelPointerEvent PointerClickEvent;
        public TouchPanelPointerEvent PointerDownEvent;
        public TouchPanelPointerEvent PointerUpEvent;
        public TouchPanelPointerEvent PointerExitEvent;

        [Header("Repeat 기능")]
        public bool IsRepeatEnabled;
        public float DelayDuration;
        /// <summary>
        /// Seconds held so far, counted only up to the first frame that passes DelayDuration.
        /// </summary>
        private float DelayPressed; 
        public float GapDuration;
        /// <summary>
        /// Seconds since the last repeated click.
        /// </summary>
        private float GapPressed;
        private EInventorySliderButtonState ButtonState;
        
        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsRepeatEnabled == false)
            {
                PointerClickEvent.Invoke(eventData);
            }
            else 
            {
                // A release that comes after the delay is swallowed, because the hold has already
                // produced repeated clicks.
                if (DelayPressed <= DelayDuration)
                {
                    PointerClickEvent.Invoke(eventData);
                }
            }

            ResetRepeatValue();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            ButtonState = EInventorySliderButtonState.BUTTON_PRESS_DOWN;

            PointerDownEvent.Invoke(eventData);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            PointerExitEvent.Invoke(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // PRESS_UP stops Update from repeating; the counters are reset only by the next click,
            // disable or destroy.
            ButtonState = EInventorySliderButtonState.BUTTON_PRESS_UP;

            PointerUpEvent.Invoke(eventData);
        }

        private void Update()
        {
            if (IsRepeatEnabled == false || ButtonState == EInventorySliderButtonState.NONE || ButtonState == EInventorySliderButtonState.BUTTON_INTERACTABLE_DISABLED)
                return;

            // 버튼 누른 상태라면 Delay 시간동안은 정지
            if (ButtonState == EInventorySliderButtonState.BUTTON_PRESS_DOWN)
            {
                if (DelayPressed <= DelayDuration)
                {
                    // Unscaled time keeps the repeat running while Time.timeScale is zero.
                    DelayPressed += Time.unscaledDeltaTime;

                    return;
                }
                else 
                {
                    GapPressed += Time.unscaledDeltaTime;

                    if (GapDuration <= GapPressed)
                    {
                        GapPressed = 0;

                        // Listeners receive null instead of PointerEventData for repeated clicks.
                        // With the default 1 second delay and 0.16 second gap, a 1.5 second hold
                        // gives about three repeats.
                        PointerClickEvent.Invoke(null);
                    }
                }
            }
        }

        private void OnDisable()
        {
            ResetRepeatValue();
        }

        private void OnDestroy()
        {
            ResetRepeatValue();
        }

        private void ResetRepeatValue()
        {
            DelayPressed = 0;
            GapPressed = 0;

            ButtonState = EInventorySliderButtonState.NONE;
        }

        /// <summary>
        /// Disabling sets both durations to zero; the default values apply only when enabling.
        /// </summary>
        public void SetRepeatEnabled(bool enabled, float delayDuration = 1f, float gapDuration = 0.16f)
        {
            IsRepeatEnabled = enabled;

            if(IsRepeatEnabled == true)
            {
                DelayDuration = delayDuration;
                GapDuration = gapDuration;
            }
            else 
            {
                DelayDuration = 0;
                GapDuration = 0;
            }
        }
    }
}
