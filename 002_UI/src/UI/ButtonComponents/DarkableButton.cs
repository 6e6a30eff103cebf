/*
 * A BaseButton that also drives an animator between "Normal" and "Dark" triggers. Start pushes the
 * stored state to the animator. Each later OnEnable pushes it again. SetButtonState changes the
 * state and updates the animator.
 */
using ButtonComponents;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ButtonComponents
{
    public class DarkableButton : BaseButton
    {
        [SerializeField]
        protected DarkableButtonComponents.ButtonState _buttonState;

        public Animator ButtonAnimator;

        // 읽기 전용
        public DarkableButtonComponents.ButtonState State {
            get
            {
                return _buttonState;
            }
        }

        #region Life Cycle
        protected override void OnEnable()
        {
            base.OnEnable();
            
            if (!_initialized)
                return;

            // Start and SetButtonState use ButtonAnimator without a null check, so it must be
            // assigned before Start. This check covers only the re-enable path.
            if (ButtonAnimator != null) SetButtonState(_buttonState, true); // 비활성화 상태시 어둡게만 유지되는 경우
        }

        protected override void Start()
        {
            base.Start();
            
            // Forced because the stored field already equals the state, and without forcing the
            // animator would never get its first trigger.
            SetButtonState(_buttonState, true);
        }
        #endregion

        #region Setter
        /// <summary>
        /// 버튼의 상태를 결정한다. (NORMAL, Dark)
        /// </summary>
        /// <param name="state"></param>
        /// <param name="bForce">강제실행</param>
        public void SetButtonState (DarkableButtonComponents.ButtonState state, bool bForce = false)
        {
            // bForce sends the trigger again even when the stored state is unchanged.
            if (_buttonState == state && !bForce)
                return;

            _buttonState = state;

            // Both triggers are reset so that only the new state's trigger is pending.
            ButtonAnimator.ResetTrigger("Normal");
            ButtonAnimator.ResetTrigger("Dark");

            switch (_buttonState)
            {
                case DarkableButtonComponents.ButtonState.Normal:
                    ButtonAnimator.SetTrigger("Normal");
                    break;
                case DarkableButtonComponents.ButtonState.Dark:
                    ButtonAnimator.SetTrigger("Dark");
                    break;
            }
        }
        #endregion
    }
}
