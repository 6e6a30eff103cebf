/*
 * Displays one step of a connection-time event as a UI row: the step number, the required minutes,
 * the account level range and a reward card, with an Animator trigger chosen by the claim state.
 * Init must run first. It looks up the event's world entity and the reward's game data, then
 * forces the first state. After that, Update polls every frame to move Unobtainable to Obtainable
 * once enough connect time has passed. The receive button sends a server request, and a successful
 * reply replaces the entity's event component and recomputes the state from it.
 */
using System;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using UN = UnityEngine;
using Entitas;
using FF.Param;
using FF.Res;
using FF.Backend;
using FF;

namespace Assets.Scripts.I.Event
{
    /// <summary>
    /// 접속하고있다-reward 에 쓰임 / 이벤트
    /// </summary>
	public class AccumulateEventRow : UN.MonoBehaviour
	{
		/// <summary>
		/// Guards OnEnable, so UpdateState doesn't drive the Animator before Init has set State and
		/// resolved the reward data.
		/// </summary>
		private bool _isInitialized;
		private string _eventID;
		public AccumulateEventRowState State { get; protected set; }

		// References to child objects
		public UN.Animator Animator;

		public LocalizedText StepText;
		public LocalizedText RequireTimeText;
		public LocalizedText AccountLevelRangeText;
		public UN.GameObject RewardCardSlot;

		/// <summary>
		/// The entity id is kept instead of the entity, and each state check fetches the entity
		/// again by this id to read its current event component.
		/// </summary>
		int _connTimeEventEid, _day;
		string _eventRewardID;
		ConnTimeEventReward _gdConnTimeEventReward;

		private void OnEnable()
		{
			if (!_isInitialized)
				return;

			// Refresh state
			UpdateState();
		}

		public void Init(string eventID, int day, int step, string eventRewardID)
		{
			_isInitialized = true;
			_eventID = eventID;

			WorldEntity connTimeEventEntity = Contexts.World.GetConnTimeEventEntity(_eventID);
			var worldEventMgrConnTimeEvent = connTimeEventEntity.worldEventMgrConnTimeEvent.Value;
			_connTimeEventEid = connTimeEventEntity.id.Value;
			_day = day;
			_eventRewardID = eventRewardID;

			// eventRewardID must match an entry in the ConnTimeEventReward list, because the lines
			// below read fields of the result of Find.
			_gdConnTimeEventReward = Contexts.GameData.GetList<ConnTimeEventReward>().Find(item => item.id.Equals(_eventRewardID));

			StepText.SetText("Event_Stayconnected_Step", step);
			RequireTimeText.SetText("Event_Stayconnected_Time", _gdConnTimeEventReward.minute);
			AccountLevelRangeText.SetText("Event_Stayconnected_Level", _gdConnTimeEventReward.minLevel, _gdConnTimeEventReward.maxLevel);

			// Only the first entry of rewValus is shown as a card.
			global::UI.ValuCardGrid.CreateValuCard(_gdConnTimeEventReward.rewValus[0], RewardCardSlot.transform);

			// Forced so the Animator is updated even when the computed state equals the current
			// State, as on a repeated Init.
			ForceSetState(GetState(_connTimeEventEid, _gdConnTimeEventReward));
		}

		private void SetState(AccumulateEventRowState state)
		{
			SetState(state, false);
		}

		private void ForceSetState(AccumulateEventRowState state)
		{
			SetState(state, true);
		}

		/// <summary>
		/// A non-forced call returns when the state is unchanged, so the per-frame check in Update
		/// can't retrigger the animation each frame.
		/// </summary>
		private void SetState(AccumulateEventRowState state, bool isForce)
		{
			// Don't execute if state is not changed
			if (!isForce && State == state)
				return;

			// Set state
			if (!isForce && State != state)
				State = state;
			else
				State = state;

			// Update UI
			UpdateState();
		}

		/// <summary>
		/// All triggers are reset first, so a trigger still pending from an earlier state can't
		/// fire after the new one. The None state sets no trigger.
		/// </summary>
		private void UpdateState()
		{
			// Reset triggers
			foreach (UN.AnimatorControllerParameter param in Animator.parameters)
				Animator.ResetTrigger(param.name);

			// Set trigger for state
			switch (State)
			{
				case AccumulateEventRowState.Obtainable:
					Animator.SetTrigger("Done");
					break;
				case AccumulateEventRowState.Obtained:
					Animator.SetTrigger("Finish");
					break;
				case AccumulateEventRowState.Unobtainable:
					Animator.SetTrigger("None");
					break;
			}

			// Play animations immediately
			Animator.Update(0);
		}

		/// <summary>
		/// The received check runs before the time check, so a claimed reward stays Obtained.
		/// minsRcvd holds minute values, and a reward matches by its minute: if 30 is in minsRcvd,
		/// the 30-minute reward is Obtained.
		/// </summary>
		private AccumulateEventRowState GetState(int connTimeEventEid, ConnTimeEventReward gdConnTimeEventReward)
		{
			WorldEntity connTimeEventEntity = Contexts.World.GetEntityWithId(connTimeEventEid);
			// Check already rewarded
			if (connTimeEventEntity. worldEventMgrConnTimeEvent.Value.minsRcvd != null
				&& connTimeEventEntity.worldEventMgrConnTimeEvent.Value.minsRcvd.Contains(gdConnTimeEventReward.minute))
				return AccumulateEventRowState.Obtained;

			// Check time reaches the requirement
			if (!IsObtainable(_connTimeEventEid, gdConnTimeEventReward))
				return AccumulateEventRowState.Unobtainable;

			return AccumulateEventRowState.Obtainable;
		}

		private bool IsObtainable(int connTimeEventEid, ConnTimeEventReward gdConnTimeEventReward)
		{
			var worldEventMgrConnTimeEvent = Contexts.World.GetEntityWithId(connTimeEventEid). worldEventMgrConnTimeEvent.Value;
			// Minutes are turned into seconds and compared with the elapsed connect time: minute
			// 30 gives 1800, so the reward is obtainable once worldConnTimeNow minus connTimeBegin
			// is at least 1800.
			float requireTime = gdConnTimeEventReward.minute * 60;
			return requireTime <= (Contexts.World.worldConnTimeNow.Value - worldEventMgrConnTimeEvent.connTimeBegin);
		}

		private void Update()
		{
			// Only the move from Unobtainable to Obtainable is polled; Obtained is set from the
			// server reply in ReceiveReward.
			if (State == AccumulateEventRowState.Unobtainable && IsObtainable(_connTimeEventEid, _gdConnTimeEventReward))
				SetState(AccumulateEventRowState.Obtainable);
		}

		#region UI events
		public void OnClickReceiveRewardButton()
		{
			ReceiveReward(_connTimeEventEid, _day, _gdConnTimeEventReward);
		}
		#endregion

		#region Reward

		/// <summary>
		/// Returns early if the minute was already received. Otherwise it shows a loading UI, sends
		/// the event ID, day and minute to the server, and handles the reply in the callback.
		/// </summary>
		private void ReceiveReward(int connTimeEventEid, int day, ConnTimeEventReward gdConnTimeEventReward)
		{
			WorldEntity cteE = Contexts.World.GetEntityWithId(connTimeEventEid);
			var x = cteE. worldEventMgrConnTimeEvent.Value;
            
            var eventID = x.eventID;
            var minuteToRcv = gdConnTimeEventReward.minute;

            // Check already rewarded
			if (cteE.worldEventMgrConnTimeEvent.Value.minsRcvd != null
				&& cteE.worldEventMgrConnTimeEvent.Value.minsRcvd.Contains(minuteToRcv))
				return;

            GameData.JsonObject.ConnTimeEvent gdConnTimeEvent = Contexts.GameData.Get<GameData.JsonObject.ConnTimeEvent>(x.eventID);
            // The position of this reward's minute in the event's minutes list, used only for the
            // analytics name; IndexOf gives -1 when the minute is absent, and then nothing is
            // logged.
            int minuteIdx = gdConnTimeEvent.minutes.IndexOf(minuteToRcv);

            // The loading UI is keyed by the API name and is closed at the start of the callback,
            // whatever the result.
            UIOpener.OpenLoadingUI ("event/takeConnTimeEventReward");

			var paramData = new FF.Param.EventTakeConnTimeEventReward() {
                eventID = eventID,
                day = day,
                minute = minuteToRcv};

			var s = Contexts.Start.Server;
			s.CallSeqNoAPI("event/takeConnTimeEventReward", paramData,
				l3FuncRes => {
					UIOpener.CloseLoadingUI ("event/takeConnTimeEventReward");

					FF.Res.EventTakeConnTimeEventReward funcRes = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.EventTakeConnTimeEventReward>(l3FuncRes);
					if (funcRes.IsOK)
					{
						Contexts.World.ApplyChanges(funcRes);
						UIOpener.OpenCommonValuPopupUI(funcRes.addValuResults);
						// Puts the server's event data on the entity, so minsRcvd now holds this
						// minute and the GetState that follows returns Obtained.
						cteE.ReplaceWorldEventMgrConnTimeEvent(funcRes.connTimeEvent);
						SetState(GetState(_connTimeEventEid, _gdConnTimeEventReward));

                        // Analytics
                        if (minuteIdx >= 0)
                        {
                            // For example, minuteIdx 0 logs "play time reward1".
                            Controllers.SDKHelper.Instance.LogEvent(
                                "play time event",
                                string.Format("play time reward{0}", minuteIdx + 1),
                                false);
                        }
					}
					else if (funcRes.fec == "CONNDAY_DIFF")
					{
						// Here only the event data is replaced; the row's state is not recomputed
						// in this branch.
						cteE.ReplaceWorldEventMgrConnTimeEvent(funcRes.connTimeEvent);
					}
				},
				null);
		}
		#endregion
	}
}
