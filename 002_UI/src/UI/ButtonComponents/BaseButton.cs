/*
 * A button that shrinks its ButtonPanel while pressed and sends a click. The public pointer
 * methods take BaseEventData so they can be hooked up through event triggers. Pointer down scales
 * the panel to 0.9, and pointer up or exit restore it only if it is pressed. A click restores it,
 * plays the sound, calls ClickEventHandler and onClick, and then blocks clicks on every BaseButton
 * for 0.25 seconds through a shared static flag that a DOTween sequence clears.
 */
using System;
using Controllers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.ButtonComponents
{
    /// <summary>
    /// 클릭(터치)시 버튼 Scale과 동작을 변형하기 위한 클래스
    /// </summary>
    [DisallowMultipleComponent]
    public class BaseButton : MonoBehaviour
    {
        public string ClickSfxID = "UI_COMMON_BUTTON_CLICK";

        [NonSerialized]
        public Action ClickEventHandler = () => { };

        /// <summary>
        /// Set in Start. OnEnable skips the scale reset before that.
        /// </summary>
        protected bool _initialized;

        public GameObject ButtonPanel;
        public GameObject TouchPanel;

        private const float _blockThreshold = 0.25f;
        /// <summary>
        /// Static, so it is shared by all BaseButton instances: a click on any button ignores
        /// clicks on all of them until the delay ends.
        /// </summary>
        private static bool _isBlocked = false;

        public bool MuteSfx;

        private BaseButtonComponents.ButtonPanelState _buttonPanelState;

        public UnityEvent onClick;

        #region Life Cycle
        protected virtual void OnEnable()
        {
            if (!_initialized)
                return;

            // Forced so the scale returns to 1 even when the stored state already says Normal, for
            // example after being disabled while pressed.
            SetButtonPanelState(BaseButtonComponents.ButtonPanelState.Normal, true);
        }

        protected virtual void Start()
        {
            _initialized = true;
        }
        #endregion

        #region Setter
        /// <summary>
        /// 버튼의 상태를 결정한다. (Normal, Pressed, Disabled)
        /// </summary>
        /// <param name="state"></param>
        /// <param name="bForce">강제실행</param>
        private void SetButtonPanelState(BaseButtonComponents.ButtonPanelState state, bool bForce = false)
        {
            if (_buttonPanelState == state && !bForce)
                return;

            _buttonPanelState = state;

            // Only Normal and Pressed change the scale. Any other state is stored but leaves the
            // scale as it is.
            switch (_buttonPanelState)
            {
                case BaseButtonComponents.ButtonPanelState.Normal:
                    ButtonPanel.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case BaseButtonComponents.ButtonPanelState.Pressed:
                    ButtonPanel.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                    break;
            }
        }
        #endregion

        #region Public Methods
        private void TriggerClickEvent()
        {
            if (_isBlocked)
                return;

            PlaySfx(ClickSfxID);

            ClickEventHandler();

            onClick.Invoke();

            _isBlocked = true;
            // SetUpdate(true) runs the delay on unscaled time, so the block still clears when
            // Time.timeScale is 0.
            DOTween.Sequence()
                .AppendInterval(_blockThreshold)
                .AppendCallback(() => { _isBlocked = false; })
                .SetUpdate(true)
                .SetAutoKill();
        }

        protected virtual void PlaySfx(string sfxID)
        {
            if (MuteSfx || string.IsNullOrEmpty(sfxID))
                return;

            AudioController.PlaySFX(sfxID);
        }
        #endregion

        #region On Events
        public void OnPointerDown(BaseEventData eventData)
        {
            SetButtonPanelState(BaseButtonComponents.ButtonPanelState.Pressed);
        }

        public void OnPointerUp(BaseEventData eventData)
        {
            OnPointerUp();
        }

        public void OnPointerClick(BaseEventData eventData)
        {
            // The scale is restored before the handlers run, so a handler that disables this
            // object leaves it at normal size.
            SetButtonPanelState(BaseButtonComponents.ButtonPanelState.Normal);
            TriggerClickEvent();
        }

        public void OnPointerExit(BaseEventData eventData)
        {
            OnPointerUp();
        }

        private void OnPointerUp()
        {
            // Restores only from Pressed, so exit and up events without an earlier press change
            // nothing.
            if (_buttonPanelState != BaseButtonComponents.ButtonPanelState.Pressed)
                return;

            SetButtonPanelState(BaseButtonComponents.ButtonPanelState.Normal);
        }
        #endregion
    }
}
