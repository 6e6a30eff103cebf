/*
 * Shows one day of an attendance (login) event as a UI row: its day label, its reward card and an
 * animator state that says whether the reward is taken, claimable now or not yet available. Init
 * must run first; it stores the event ID and day, builds the reward card and sets the first state
 * without raising StateChangedEvent. After that, world login-event notifications and OnEnable
 * re-query the world and push the result through SetState, which raises StateChangedEvent only
 * when the state actually changes and then replays the animator trigger.
 */
using System;
using FF;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Event
{
    public class AttendanceEventRow : MonoBehaviour, IWorldEventMgrAnyLoginEventListener,
        IWorldEventMgrAnyLoginEventTodayListener
    {
        private bool _isInitialized;

        private string _eventID;

        private int _day;

        public Text DayText;

        public GameObject RewardCardSlot;

        public Animator Animator;

        public AttendanceEventRowState State { get; protected set; }

        public event EventHandler StateChangedEvent;

        /// <summary>
        /// Subscribes in Awake, before Init runs, so callbacks can arrive while _eventID is still
        /// null; OnDestroy removes both registrations again.
        /// </summary>
        private void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyLoginEventListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyLoginEventTodayListener(this);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyLoginEventListener(this, true);
            Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyLoginEventTodayListener(this, true);
        }

        private void OnEnable()
        {
            // Before Init there is no event or day to query, so enabling an uninitialised row does
            // nothing.
            if (!_isInitialized)
            {
                return;
            }

            UpdateState();
        }

        public void Init(string eventID, int day)
        {
            _isInitialized = true;

            _eventID = eventID;
            _day = day;

            DayText.text =
                Contexts.Meta.TextService.Get("ATTENDANCE_DAY_TEXT_FORMAT", day);

            // Only the first entry of the matching reward's rewValus becomes the visible card,
            // even if the reward holds several.
            ValuCardGrid.CreateValuCard(
                Contexts.GameData.GetList<LoginEventReward>().Find(
                        item => (item.day == _day && item.eventID.Equals(_eventID)))
                    .rewValus[0],
                RewardCardSlot.transform);

            // Forced so the initial state is applied and animated without notifying
            // StateChangedEvent subscribers.
            ForceSetState(GetState(_eventID, _day));
        }

        private void SetState(AttendanceEventRowState state)
        {
            SetState(state, false);
        }

        private void ForceSetState(AttendanceEventRowState state)
        {
            SetState(state, true);
        }

        /// <summary>
        /// Non-forced calls return early on an unchanged state and raise StateChangedEvent only on
        /// a real change; forced calls always assign and animate but never raise the event.
        /// </summary>
        private void SetState(AttendanceEventRowState state, bool isForce)
        {
            if (!isForce &&
                State == state)
            {
                return;
            }

            if (!isForce &&
                State != state)
            {
                State = state;

                StateChangedEvent.Invoke(this, EventArgs.Empty);
            }
            else
            {
                State = state;
            }

            UpdateState();
        }

        private void UpdateState()
        {
            // Clearing every pending trigger first keeps a trigger left over from an earlier state
            // from firing alongside the new one.
            foreach (var parameter in Animator.parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }

            switch (State)
            {
                case AttendanceEventRowState.Obtainable:
                    Animator.SetTrigger("Done");
                    break;
                case AttendanceEventRowState.Obtained:
                    Animator.SetTrigger("Finish");
                    break;
                case AttendanceEventRowState.Unobtainable:
                    Animator.SetTrigger("None");
                    break;
            }

            // Evaluating the animator with a zero time step applies the trigger in the same frame
            // instead of on the next animator update.
            Animator.Update(0f);
        }

        private AttendanceEventRowState GetState(string eventID, int day)
        {
            var loginEventReward = Contexts.GameData.GetLoginEventReward(eventID, day);

            // Taken is checked before ready, so a reward that is both taken and still within its
            // ready window shows as Obtained.
            if (Contexts.World.IsLoginEventRewardTaken(loginEventReward))
            {
                return AttendanceEventRowState.Obtained;
            }
            else if (Contexts.World.IsLoginEventRewardReadyNow(loginEventReward))
            {
                return AttendanceEventRowState.Obtainable;
            }
            else
            {
                return AttendanceEventRowState.Unobtainable;
            }
        }

        /// <summary>
        /// The loading UI opened here is closed in the server callback using the same key; this row
        /// does not change State itself, so the refreshed state arrives only through the listener
        /// callbacks.
        /// </summary>
        public void OnClickReceiveRewardButton()
        {
            var loginEventReward = Contexts.GameData.GetLoginEventReward(_eventID, _day);

            UIOpener.OpenLoadingUI("event/takeLoginEventReward");

            Contexts.World.CallTakeLoginEventReward(
                loginEventReward,
                (EventTakeLoginEventReward res) =>
                {
                    UIOpener.CloseLoadingUI("event/takeLoginEventReward");
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults);
                }
            );
        }

        public void OnWorldEventMgrAnyLoginEvent(WorldEntity entity, EventMgr.LoginEvent value)
        {
            SetState(GetState(_eventID, _day));
        }

        public void OnWorldEventMgrAnyLoginEventToday(WorldEntity entity, int value)
        {
            SetState(GetState(_eventID, _day));
        }
    }
}
