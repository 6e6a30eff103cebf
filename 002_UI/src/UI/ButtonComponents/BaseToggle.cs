/*
 * A toggle button with press scaling, Selected/Deselected animator triggers and an optional group.
 * Awake registers the toggle with its group. A click flips the state through SetToggleState, which
 * applies the group rule, invokes ToggleStateChangedEvent with the final state and updates the
 * animator. Clicks are throttled per toggle: each click adds BlockThreshold seconds, and Update
 * counts them down on unscaled time. SetToggleStateWithoutNotify changes the state without
 * invoking this toggle's event.
 */
using Controllers;
using UI.BaseAnimationToggleComponents;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.ButtonComponents
{
    /// <summary>
    /// 클릭(터치)시 버튼 Scale과 동작을 변형하기 위한 클래스
    /// </summary>
    [DisallowMultipleComponent]
    public class BaseToggle : MonoBehaviour
    {
        public string ClickSfxID = "UI_COMMON_BUTTON_CLICK";

        private bool _initialized;

        public BaseToggleGroup ToggleGroup;

        public GameObject TogglePanel;
        public GameObject TouchPanel;

        public Animator ToggleAnimator;

        protected TogglePanelState TogglePanelState;
        public ToggleState ToggleState;

        public bool MuteSfx;
        
        [Header("입력 간격을 조절하고 싶은 경우")]
        [Range(0, 1f)]
        public float BlockThreshold = 0.7f; // 입력 간격, 짧은 시간에 터치시 막는다.
        
        public ToggleStateChangedEvent ToggleStateChangedEvent;

        /// <summary>
        /// Time left before another click is accepted. A click is taken only when this is zero or
        /// below.
        /// </summary>
        private float _blockingThreshold = 0f;

        #region Life Cycle
        private void Awake()
        {
            // Registers in Awake so that group members are known before toggles run their Start
            // logic.
            if (ToggleGroup != null)
                ToggleGroup.RegisterToggle(this);
        }

        protected virtual void Start()
        {
            _initialized = true;

            SetTogglePanelState(TogglePanelState, true);
            SetToggleState(ToggleState, false); // 에니메이터 설정의 정합에 따라 false
            UpdateToggleStateAnimation();
        }

        public virtual void OnEnable()
        {
            if (!_initialized)
                return;

            SetTogglePanelState(TogglePanelState.Normal, true);
            UpdateToggleStateAnimation();
        }
        #endregion
        
        #region Setter
        /// <summary>
        /// Same rules as SetToggleState but without this toggle's event. The other toggles in the
        /// group are still deselected through SetToggleState and do fire their events.
        /// </summary>
        public void SetToggleStateWithoutNotify(ToggleState state, bool isForce = false)
        {
            if (!isForce && ToggleState == state)
                return;

            ToggleState = state;

            if (ToggleGroup != null)
            {
                // In a group, the selection cannot be emptied. If the only selected toggle is
                // clicked, its state becomes Deselected, IsSelectedToggleExists then finds none,
                // and the state is set back to Selected.
                if (ToggleState == ToggleState.Selected || !ToggleGroup.IsSelectedToggleExists())
                {
                    ToggleState = ToggleState.Selected;
                    ToggleGroup.NotifyToggleSelected(this); // 자기자신을 제외한 타 버튼 OFF
                }
            }

            UpdateToggleStateAnimation(); // 에니메이터 반영
        }
        
        /// <summary>
        /// 토글 상태에 따라 컨트롤러 이벤트를 실행한다.
        /// OnPointerClick으로 버튼을 누른경우 토글로 판단하는게 아니라서 메서드 분리했습니다.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="isForce"></param>
        public void SetToggleState(ToggleState state, bool isForce = false)
        {
            if (!isForce && ToggleState == state)
                return;
            
            ToggleState = state;

            if (ToggleGroup != null)
            {
                // Same group rule as the method above.
                if (ToggleState == ToggleState.Selected || !ToggleGroup.IsSelectedToggleExists())
                {
                    ToggleState = ToggleState.Selected;
                    ToggleGroup.NotifyToggleSelected(this); // 자기자신을 제외한 타 버튼 OFF
                }
            }
            
            // Fires after the group rule, so handlers receive the state that was actually kept,
            // not always the one requested.
            ToggleStateChangedEvent.Invoke(ToggleState); // 실제 기능 호출
            UpdateToggleStateAnimation(); // 에니메이터 반영
        }

        private void UpdateToggleStateAnimation()
        {
            if (ToggleAnimator == null)
                return;

            // Both triggers are reset first so that a trigger still pending from an earlier change
            // cannot fire after the new one.
            ToggleAnimator.ResetTrigger("Deselected");
            ToggleAnimator.ResetTrigger("Selected");

            switch (ToggleState)
            {
                case ToggleState.Deselected:
                    ToggleAnimator.SetTrigger("Deselected");
                    break;
                case ToggleState.Selected:
                    ToggleAnimator.SetTrigger("Selected");
                    break;
            }
        }

        private void SetTogglePanelState(TogglePanelState state, bool bForce = false)
        {
            if (TogglePanelState == state && !bForce)
                return;

            TogglePanelState = state;

            switch (state)
            {
                case TogglePanelState.Normal:
                    TogglePanel.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case TogglePanelState.Pressed:
                    // Pressed shrinks the panel to 90 percent; Normal restores full size.
                    TogglePanel.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                    break;
            }
        }
        #endregion

        #region Public Methods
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
            SetTogglePanelState(TogglePanelState.Pressed);
        }

        public void OnPointerUp(BaseEventData eventData)
        {
            OnPointerUp();
        }
        
        public void OnPointerExit(BaseEventData eventData)
        {
            OnPointerUp();
        }
        
        private void Update()
        {
            // Decreases by real frame time and may go a little below zero; any value of zero or
            // less allows clicks.
            if (_blockingThreshold > 0)
                _blockingThreshold -= Time.unscaledDeltaTime;
        }

        public void OnPointerClick(BaseEventData eventData)
        {
            // Example: with BlockThreshold 0.7, a second click 0.3 seconds after the first is
            // ignored.
            if (_blockingThreshold > 0)
                return;
            
            SetTogglePanelState(TogglePanelState.Normal);
            PlaySfx(ClickSfxID);
            SetToggleState(ToggleState == ToggleState.Selected ? ToggleState.Deselected : ToggleState.Selected);
            // Added to the remainder, which is zero or below at this point, so the wait never
            // exceeds BlockThreshold.
            _blockingThreshold += BlockThreshold;
        }
        
        private void OnPointerUp()
        {
            if (TogglePanelState != TogglePanelState.Pressed)
                return;

            SetTogglePanelState(TogglePanelState.Normal);
        }
        #endregion
    }
}
