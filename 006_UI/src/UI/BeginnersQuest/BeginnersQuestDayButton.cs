/*
 * Shows one beginners-quest day button by firing the Animator trigger named after its
 * BeginnersQuestDayButtonState. Init stores the first state and draws it. SetState redraws only
 * when the state changes. OnEnable replays the stored state, but only once Init has run.
 */
using UI.Badge;
using UnityEngine;

namespace UI.BeginnersQuest
{
    public class BeginnersQuestDayButton : MonoBehaviour
    {
        public Animator Animator;
        public BadgeDot BadgeDot;
        
        private bool _isInitialized;
        private BeginnersQuestDayButtonState _state;
        
        private void OnEnable()
        {
            // 최초 인스턴스 할 때는 Start나 Awake에서 Init을 실행해도 된다
            // 이 컴포넌트가 비활성화되어있다가 활성화 될 때 UpdateState을 한 번 해준다 
            
            if (_isInitialized)
            {
                UpdateState();
            }
        }

        public void Init(BeginnersQuestDayButtonState state)
        {
            _isInitialized = true;
            _state = state;
            UpdateState();
        }

        /// <summary>
        /// Init skips this equality check, so the first state is always drawn.
        /// </summary>
        public void SetState(BeginnersQuestDayButtonState state)
        {
            // 들어오는 상태가 현재와 다를 때만 갱신
            if (_state == state)
            {
                return;
            }
            
            _state = state;
            UpdateState();
        }

        private void UpdateState()
        {
            // Every trigger is cleared first, so a trigger set earlier but not yet used cannot
            // fire after the new one.
            foreach (var param in Animator.parameters)
            {
                Animator.ResetTrigger(param.name);
            }

            switch (_state)
            {
                case BeginnersQuestDayButtonState.Locked:
                    // Trigger names are the enum names, so the controller needs triggers called
                    // Locked, Unlocked and Selected.
                    Animator.SetTrigger(BeginnersQuestDayButtonState.Locked.ToString());
                    break;
                case BeginnersQuestDayButtonState.Unlocked:
                    Animator.SetTrigger(BeginnersQuestDayButtonState.Unlocked.ToString());
                    break;
                case BeginnersQuestDayButtonState.Selected:
                    Animator.SetTrigger(BeginnersQuestDayButtonState.Selected.ToString());
                    break;
            }
        }
    }
}
