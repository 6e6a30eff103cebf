/*
 * Turns pointer events from a button's touch panel into three callbacks: down once on press, hold
 * every frame while held, and up once on release. TouchState moves from NONE to TOUCH_DOWN to
 * TOUCH_HOLD to TOUCH_UP. Update moves DOWN to HOLD on the first frame and invokes hold from the
 * next frame on. TOUCH_UP is terminal, so presses are ignored until Reset returns the state to
 * NONE.
 */
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.Village.TrainStation
{
    public class TrainStationGachaSlotTouchEventListener : MonoBehaviour
    {
        /// <summary>
        /// Only NONE accepts a new press.
        /// </summary>
        public ETrainGachaCardTouchState   TouchState { get; private set; }

        private UnityEvent m_funcOnTouchDownEvent = new UnityEvent();
        private UnityEvent m_funcOnTouchHoldEvent = new UnityEvent();
        private UnityEvent m_funcOnTouchUpEvent   = new UnityEvent();

        /// <summary>
        /// Adds listeners without removing earlier ones, so calling it twice makes each callback
        /// fire twice.
        /// </summary>
        public void Initialize(BaseButton a_kButton, 
                               UnityAction funcOnTouchDownEvent,
                               UnityAction funcOnTouchHoldEvent,
                               UnityAction funcOnTouchUpEvent)
        {
            this.m_funcOnTouchDownEvent.AddListener(funcOnTouchDownEvent);
            this.m_funcOnTouchHoldEvent.AddListener(funcOnTouchHoldEvent);
            this.m_funcOnTouchUpEvent.AddListener(funcOnTouchUpEvent);

            // The button's TouchPanel object must carry a TouchPanel component.
            var touchPanel = a_kButton.TouchPanel.GetComponent<TouchPanel>();
            touchPanel.PointerDownEvent.AddListener(this.OnPointerDownEvent);
            touchPanel.PointerUpEvent.AddListener(this.OnPointerUpEvent);
        }

        public void Reset()
        {
            this.SetTouchState(ETrainGachaCardTouchState.NONE);
        }

        private void Update()
        {
            if (this.TouchState == ETrainGachaCardTouchState.TOUCH_UP ||
                this.TouchState == ETrainGachaCardTouchState.NONE)
                return;

            // The frame after the press only moves the state to TOUCH_HOLD, so the hold callback
            // first fires on the frame after that.
            if (this.TouchState == ETrainGachaCardTouchState.TOUCH_DOWN)
            {
                this.SetTouchState(ETrainGachaCardTouchState.TOUCH_HOLD);
                return;
            }

            this.m_funcOnTouchHoldEvent.Invoke();
        }

        private void OnPointerDownEvent(PointerEventData kPointerEventData)
        {
            // Ignores presses while another press is active, and after a release until Reset.
            if (this.TouchState != ETrainGachaCardTouchState.NONE)
                return;

            this.SetTouchState(ETrainGachaCardTouchState.TOUCH_DOWN);
            this.m_funcOnTouchDownEvent.Invoke();
        }

        /// <summary>
        /// A release is ignored unless a press is in progress (TOUCH_DOWN or TOUCH_HOLD). A
        /// press and release within a single frame still reaches the up callback.
        /// </summary>
        private void OnPointerUpEvent(PointerEventData kPointerEventData)
        {
            if (this.TouchState != ETrainGachaCardTouchState.TOUCH_HOLD &&
                this.TouchState != ETrainGachaCardTouchState.TOUCH_DOWN)
                return;

            this.SetTouchState(ETrainGachaCardTouchState.TOUCH_UP);
            this.m_funcOnTouchUpEvent.Invoke();
        }

        private void SetTouchState(ETrainGachaCardTouchState eState)
        {
            this.TouchState = eState;
        }

        /// <summary>
        /// Clears every registered callback and drops the three events.
        /// </summary>
        private void OnDestroy()
        {
            this.TouchState = ETrainGachaCardTouchState.NONE;
                
            if (this.m_funcOnTouchDownEvent != null)
            {
                this.m_funcOnTouchDownEvent.RemoveAllListeners();
                this.m_funcOnTouchDownEvent = null;
            }

            if (this.m_funcOnTouchHoldEvent != null)
            {
                this.m_funcOnTouchHoldEvent.RemoveAllListeners();
                this.m_funcOnTouchHoldEvent = null;
            }

            if (this.m_funcOnTouchUpEvent != null)
            {
                this.m_funcOnTouchUpEvent.RemoveAllListeners();
                this.m_funcOnTouchUpEvent = null;
            }
        }
    }
}
