/*
 * One day cell of an attendance event window. It shows the first reward of its entry as a pooled
 * icon and drives an Animator through the before, during and after check states. Init builds the
 * icon and picks the state from whether the world says the reward was taken. SetState can move the
 * cell on later, and OnEnable replays the stored state each time the cell becomes active again.
 */
using System.Linq;
using UI.Icons;
using UnityEngine;
using Utilities;

namespace UI.AttendanceEventWindowComponents
{
    public class AttendanceCell : MonoBehaviour
    {
        private bool _isInitialized;
        public AttendanceCellState State { get; private set; }
        public Animator Animator;
        public GameObject EffectObj;
        public GameObject IconSlot; // Icon 붙일 슬롯

        private Icon _icon;
        
        /// <summary>
        /// 출석보상 아이템
        /// </summary>
        private GameData.JsonObject.LoginEventReward _gdLoginEventReward;

        public void OnEnable()
        {
            // Before Init there is no state to replay.
            if(!_isInitialized)
                return;

            SetState(State);
        }

        private void OnDestroy()
        {
            // If Init never ran there is nothing to clean up. Otherwise the effect object is
            // destroyed and the icon goes back to the pool.
            if (_icon == null)
                return;

            if (EffectObj)
                Destroy(EffectObj);

            IconPool.Return(_icon);
        }

        public GameData.JsonObject.LoginEventReward GetLoginEventRewardData()
        {
            return _gdLoginEventReward;
        }

        public void Init(GameData.JsonObject.LoginEventReward gdLoginEventReward)
        {
            _isInitialized = true;
            _gdLoginEventReward = gdLoginEventReward;
            // Only the first reward value of the entry is shown.
            var valuObj = _gdLoginEventReward.rewValus.FirstOrDefault();

            _icon = IconPool.Instance.Get(valuObj, IconSlot.transform, false);
            // Zeroing the position puts the icon at the slot's anchor.
            _icon.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            _icon.gameObject.SetActive(true);
            _icon.TouchPanel.SetActive(true);
            _icon.PointerClickEvent.AddListener(eventData => FF.UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj));

            SetState(Contexts.World.IsLoginEventRewardTaken(_gdLoginEventReward) ? AttendanceCellState.AfterAttendanceChecked : AttendanceCellState.BeforeCheckingAttendance);
        }

        public void SetState(AttendanceCellState state)
        {
            // All parameters are reset first, so only the new state's trigger is pending.
            foreach (AnimatorControllerParameter parameter in Animator.parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }

            State = state;
            switch (state)
            {
                case AttendanceCellState.BeforeCheckingAttendance:
                    // The trigger name is the enum member's name, so the Animator's triggers must
                    // match the AttendanceCellState names exactly.
                    Animator.SetTrigger(AttendanceCellState.BeforeCheckingAttendance.ToString());
                    // The effect appears 0.1 s later. Invoke finds the method by name, so renaming
                    // ShowEffectObj stops it.
                    Invoke("ShowEffectObj", 0.1f);
                    break;
                case AttendanceCellState.CheckingAttendance:
                    Animator.SetTrigger(AttendanceCellState.CheckingAttendance.ToString());
                    if (EffectObj)
                        EffectObj.SetActive(false);
                    break;
                case AttendanceCellState.AfterAttendanceChecked:
                    Animator.SetTrigger(AttendanceCellState.AfterAttendanceChecked.ToString());
                    if (EffectObj)
                        EffectObj.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// 출석체크 연출이 다른 연출때문에 가려지는 문제 Fix
        /// </summary>
        private void ShowEffectObj()
        {
            if (EffectObj)
            {
                EffectObj.SetActive(true);
            }
        }
    }
}
