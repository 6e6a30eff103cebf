/*
 * Shows the quest point gauge and reward chests for one quest tab, chosen by Init. Point follows
 * the server quest point, and LastPoint is the displayed value: it is tweened toward Point when
 * Point rises and snapped when Point falls. Each LastPoint change redraws the gauge and recomputes
 * the chest states from the reward rows and the received-point list. Clicking an obtainable chest
 * claims it and posts the reply as a world proxy response, which Mission turns into a reward
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVOLIA.Backend;
using FF;
using FF.Param;
using static FF.Res.ContOpen;
using Controllers;
using DG.Tweening;
using GameData;
using GameData.JsonObject;
using Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.MainLobby.Mission {
	public class QuestPointBoard : MonoBehaviour, IWorldContOpenAnyQuestPointListener {
        public string Type { get; private set; }

		public GameObject ProgressBar;
		public Animator ProgressBarAnimator;

		/// <summary>
		/// Every set raises LastPointSettedEvent, so each tween step redraws the gauge and the
		/// chests.
		/// </summary>
		public float LastPoint {
			get => _lastPoint;
			private set {
				_lastPoint = value;
				LastPointSettedEvent.Invoke (this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Every set raises PointSettedEvent, which starts, retargets or cancels the LastPoint
		/// tween.
		/// </summary>
		public float Point {
			get => _point;
			private set {
				_point = value;
				PointSettedEvent.Invoke (this, EventArgs.Empty);
			}
		}

		private bool _isInitialized = false;

		private float _lastPoint = 0.0f;
		private float _point = 0.0f;
		/// <summary>
		/// Point of the last reward row for the tab in game data order; chests above it are skipped
		/// and hidden.
		/// </summary>
		private float _maxPoint = 0.0f;
		/// <summary>
		/// Running LastPoint tween, or null; OnKill resets it to null so the next rise starts a new
		/// tween.
		/// </summary>
		private Tweener _lastPointTweener = null;

		[Serializable]
		public class RewardChestPanel {
			public GameObject GameObject;
			public RewardChestState RewardChestState;
			public Animator RewardChestAnimator;
			public Text RequirePointText;

			public void SetRewardChestState (RewardChestState state) {
				RewardChestState = state;
				UpdateRewardChestState ();
			}

			/// <summary>
			/// Does nothing while the animator is missing or inactive, which is why OnEnable forces
			/// an update. Every parameter is reset as a trigger before the one for the current
			/// state is set, so only one state trigger is pending.
			/// </summary>
			public void UpdateRewardChestState () {
				if (RewardChestAnimator == null || !RewardChestAnimator.isActiveAndEnabled)
					return;

				foreach (var trigger in RewardChestAnimator.parameters)
					RewardChestAnimator.ResetTrigger (trigger.name);

				switch (RewardChestState) {
					case RewardChestState.Locked:
						RewardChestAnimator.SetTrigger ("Locked");
						break;

					case RewardChestState.Obtainable:
						RewardChestAnimator.SetTrigger ("Obtainable");
						break;

					case RewardChestState.Obtained:
						RewardChestAnimator.SetTrigger ("Obtained");
						break;
				}
			}
		}

		public enum RewardChestState {
			Locked,
			Obtainable,
			Obtained
		}

		[SerializeField]
		public List<RewardChestPanel> RewardChestPanels;

		public event EventHandler LastPointSettedEvent;
		public event EventHandler PointSettedEvent;

		/// <summary>
		/// Subscribes the handlers before assigning LastPoint and Point, because the setters invoke
		/// the events. Point = LastPoint raises PointSettedEvent with equal values, so no tween
		/// starts. Chests are placed and force-updated, and then the board registers for quest
		/// point changes, which CleanUp removes.
		/// </summary>
		public void Init (string type) {
			_isInitialized = true;
			this.Type = type;

			var amrds = Contexts.Meta.GD.GetList<AsmtQuestPointReward> ().Where (item => item.tab.Equals (Type)).ToList ();
			// An empty reward list for the tab throws here.
			_maxPoint = amrds[amrds.Count - 1].point;

			LastPointSettedEvent += OnLastPointSettedEvent;
			PointSettedEvent += OnPointSettedEvent;

			var qp = Contexts.World.GetCOQuestPointEntity (Type).worldContOpenQuestPoint.Value;
			LastPoint = qp.point;

			Point = LastPoint;

			PlaceRewardChestPanels ();
			ForceUpdateRewardChestStates ();

			Contexts.World.worldListenerUIEntity.AddWorldContOpenAnyQuestPointListener (this);
		}

		/// <summary>
		/// Animators skip updates while inactive. On re-enable the chests are force-updated, any
		/// tween is dropped, LastPoint snaps to Point and the gauge is redrawn. Before Init nothing
		/// happens.
		/// </summary>
		private void OnEnable () {
			if (_isInitialized) {
				ForceUpdateRewardChestStates ();

				ClearLastPointTweener ();
				LastPoint = Point;

				UpdateProgressBarAnimator ();
			}
		}

		private void ForceUpdateRewardChestStates () {
			UpdateRewardChestStates (true);
		}

		private void UpdateRewardChestStates () {
			UpdateRewardChestStates (false);
		}

		/// <summary>
		/// Pairs panel i with reward row i. A chest is Obtained when its point is in pointRcvds,
		/// Obtainable when LastPoint has reached it, and Locked otherwise. Example: rows 20, 40, 60
		/// with LastPoint 45 and pointRcvds [20] give Obtained, Obtainable, Locked. Only changed
		/// panels replay unless isForceUpdate.
		/// </summary>
		private void UpdateRewardChestStates (bool isForceUpdate) {
			var amrds = Contexts.Meta.GD.GetList<AsmtQuestPointReward> ().Where (item => item.tab.Equals (Type)).ToList ();

			var qp = Contexts.World.GetCOQuestPointEntity (Type).worldContOpenQuestPoint.Value;

			for (var i = 0; i < RewardChestPanels.Count; ++i) {
				var rcp = RewardChestPanels[i];

				//보상 지점보다 실제 지점이 넘는 키값은 사용하지 않는다
				if (i < amrds.Count && amrds[i].point > _maxPoint)
					continue;

				if (i < amrds.Count) {
					var amrd = amrds[i];

					var rcs = RewardChestState.Locked;

					if (qp.pointRcvds != null && qp.pointRcvds.Contains (amrd.point))
						rcs = RewardChestState.Obtained;
					else if (amrd.point <= LastPoint)
						rcs = RewardChestState.Obtainable;
					else
						rcs = RewardChestState.Locked;

					if (rcp.RewardChestState != rcs) {
						rcp.SetRewardChestState (rcs);
						rcp.UpdateRewardChestState ();
					} else if (isForceUpdate)
						rcp.UpdateRewardChestState ();
				}
			}
		}

		/// <summary>
		/// Uses the same state rule but measures against the given point instead of LastPoint, and
		/// changes no panel. It returns true when any chest would newly become Obtainable. Called
		/// while LastPoint still lags behind a new Point, it detects chests the new point has
		/// reached.
		/// </summary>
		private bool GetNewObtainableReward (int point) {
			var amrds = Contexts.Meta.GD.GetList<AsmtQuestPointReward> ().Where (item => item.tab.Equals (Type)).ToList ();

			var qp = Contexts.World.GetCOQuestPointEntity (Type).worldContOpenQuestPoint.Value;

			for (var i = 0; i < RewardChestPanels.Count; ++i) {
				var rcp = RewardChestPanels[i];

				if (i < amrds.Count && amrds[i].point > _maxPoint)
					continue;

				if (i < amrds.Count) {
					var amrd = amrds[i];

					var rcs = RewardChestState.Locked;

					if (qp.pointRcvds != null && qp.pointRcvds.Contains (amrd.point))
						rcs = RewardChestState.Obtained;
					else if (amrd.point <= point)
						rcs = RewardChestState.Obtainable;
					else
						rcs = RewardChestState.Locked;

					if (rcp.RewardChestState != rcs) {
						if (rcs == RewardChestState.Obtainable)
							return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so corners[1].x is
		/// the left edge and corners[3] gives the right edge and bottom. Example: a bar 400 wide
		/// with 5 rewards gives diff 100, placing chest i at left + 100*i.
		/// </summary>
		private void PlaceRewardChestPanels () {
			var amrds = GetRewardDatas ();

			var rt = ProgressBar.GetComponent<RectTransform> ();
			var corners = new Vector3[4];
			rt.GetWorldCorners (corners);

			var pivot1 = corners[1];
			var pivot3 = corners[3];

			var diff = (pivot3.x - pivot1.x) / (amrds.Count-1);

			for (var i = 0; i < RewardChestPanels.Count; ++i) {
				var rcp = RewardChestPanels[i];
				if (i < amrds.Count && amrds[i].point <= _maxPoint)
				{
					rcp.GameObject.SetActive (true);
					var amrd = amrds[i];
					rcp.RequirePointText.text = string.Format ("{0}", amrd.point);
					var pos = new Vector3 (pivot1.x + diff * i, pivot3.y, 0.0f);
					rcp.GameObject.transform.position = pos;
				}
				else
				{
					rcp.GameObject.SetActive(false);
				}
			}
		}

		private List<AsmtQuestPointReward> GetRewardDatas()
		{
			return Contexts.Meta.GD.GetList<AsmtQuestPointReward>().Where(item => item.tab.Equals(Type)).OrderBy(item => item.point).ToList();
		}

		/// <summary>
		/// Unregisters only if Init ran. Handlers are replaced with empty delegates because the
		/// setters invoke the events without a null check. This also detaches Init's handlers, so a
		/// later Init does not subscribe them twice.
		/// </summary>
		public void CleanUp () {
			if (_isInitialized) {
				Contexts.World.worldListenerUIEntity.RemoveWorldContOpenAnyQuestPointListener (this);
			}
			_isInitialized = false;

			LastPointSettedEvent = null;
			LastPointSettedEvent += (sender, args) => { };
			PointSettedEvent = null;
			PointSettedEvent += (sender, args) => { };
			
			// The backing fields are cleared directly so that no events fire.
			_point = _lastPoint = 0.0f;

			_maxPoint = 0.0f;

			ClearLastPointTweener ();
		}

		private void ClearLastPointTweener () {
			if (_lastPointTweener != null) {
				// Kill(false) stops without jumping to the end value; the OnKill callback also
				// clears the field.
				_lastPointTweener.Kill (false);
			}
			_lastPointTweener = null;
		}

		private void OnLastPointSettedEvent (object sender, EventArgs args) {
			UpdateProgressBarAnimator ();

			UpdateRewardChestStates ();
		}

		/// <summary>
		/// Places each reward at an even fraction of the bar, matching PlaceRewardChestPanels. ind1
		/// is the last reward below LastPoint, and the gauge is ind1/(c-1) plus the fraction of the
		/// way to the next reward times 1/(c-1). Example: rewards 20, 40, 60, 80, 100 with
		/// LastPoint 50 give ind1 1 (40), next 60, d 10 and dd 20, so 1/4 + 0.5*1/4 = 0.375.
		/// </summary>
		private void UpdateProgressBarAnimator () {
			if (ProgressBarAnimator == null || !ProgressBarAnimator.isActiveAndEnabled)
				return;
			
			var lp = _lastPoint;

			var gdRewards = GetRewardDatas();

			var ind1 = 0;
			
			var gdReward1 = gdRewards[ind1];
			
			for (int i = 0; i < gdRewards.Count; i++)
			{
				if(gdRewards[i].point >= lp)
					break;

				ind1 = i;

				gdReward1 = gdRewards[i];
			}
			
			var ind2 = ind1 < gdRewards.Count - 1 ? ind1 + 1 : (gdRewards.Count - 1);
			
			var gdReward2 = gdRewards[ind2];
			
			var c = gdRewards.Count;
			
			var cd = c - 1;
			
			var d = lp - gdReward1.point;
			
			var dd = gdReward2.point - gdReward1.point;
			
			ProgressBarAnimator.SetFloat("Gauge", (((float) ind1) / (cd) + (((float) d) / dd) * (1.0f / (c - 1))));
		}

		/// <summary>
		/// A rise plays the gauge sound and tweens LastPoint to Point over one second on
		/// timescale-independent update, or retargets a running tween from the current value. A
		/// drop kills the tween and snaps LastPoint; equal values do nothing.
		/// </summary>
		private void OnPointSettedEvent (object sender, EventArgs args) {
            if (Point > LastPoint)
			{
				if (_lastPointTweener == null)
				{
					AudioController.PlaySFX("UI_PUB_POINT_GAUGE", false);
					//현재 수치 갱신을 애니메이션으로 바꾸는 코드.
					_lastPointTweener = DOTween.To (() => LastPoint, x => LastPoint = x, Point, 1.0f).SetAutoKill(true).SetUpdate(true).OnKill(() =>
					{
						_lastPointTweener = null;
					});
				}
				else
				{
					_lastPointTweener.ChangeEndValue(Point, true);
				}
			}
			else if (Point < LastPoint) {
				ClearLastPointTweener ();
				LastPoint = Point;
			}
		}
		
		/// <summary>
		/// Ignores other tabs. Point is set first, so LastPoint still holds the old value, and that
		/// lag lets GetNewObtainableReward spot newly reached chests for the reward sound. The
		/// final update refreshes the Obtained states.
		/// </summary>
		public void OnWorldContOpenAnyQuestPoint (
			WorldEntity entity,
			QuestPoint value
		) {
			if (!value.tab.Equals (Type))
				return;
			
			Point = value.point;

			if(this.GetNewObtainableReward(value.point))
            {
				AudioController.PlaySFX("UI_PUB_POINT_REWARD", false);
			}

			UpdateRewardChestStates ();
		}

		/// <summary>
		/// chestIndex indexes the reward rows in game data order. An unreceived chest already
		/// reached by LastPoint is claimed: the loading UI opens, and on success the changes are
		/// applied and logged. The last chest also sends an SDK event, and the point is added to
		/// pointRcvds and written back. Otherwise a tooltip opens at the press position.
		/// </summary>
		public void OnClickRewardChest (PointerEventData kPointerEventData, int chestIndex) {
			var qpE = Contexts.World.GetCOQuestPointEntity (Type);
            var qp = qpE.worldContOpenQuestPoint.Value;

			var gdRewards = Contexts.Meta.GD.GetList<AsmtQuestPointReward> ().Where (item => item.tab.Equals (Type)).ToList ();
			var gdReward = gdRewards[chestIndex];

			if ((qp.pointRcvds == null || !qp.pointRcvds.Contains (gdReward.point)) && gdReward.point <= LastPoint) {
				var pointRewardLog = new FF.GameLog.LogData.quest.point_reward(gdReward.tab);
				
				UIOpener.OpenLoadingUI("FINISH_ASMT");
				var param = new AsmtTakeQuestRewardV2{
					openID = qp.openID,
					point = gdReward.point
				};

				var apiCmd = "asmt/takeQuestRewardV2";

				Contexts.Start.Server.CallSeqNoAPI<AsmtTakeQuestRewardV2>
				(
					"asmt/takeQuestRewardV2",
					param,
					l3FuncRes =>
					{
						var res = FuncHelper.FuncResFromL3Res<FF.Res.AsmtTakeQuestRewardV2>(l3FuncRes);
						if (res.IsOK) {
							Contexts.World.ApplyChanges(res);
							pointRewardLog.AddRewardData(res.addValuResults);
							FF.GameLog.GameLog.Log(pointRewardLog);

							if (chestIndex == gdRewards.Count - 1) {
								SDKHelper.Instance.LogEvent("pub " + Type, Type + "_quest", false);
							}

							qp.pointRcvds ??= new List<int>();
							qp.pointRcvds.Add(gdReward.point);
							qpE.ReplaceWorldContOpenQuestPoint(qp);
						}

						// Posted on success and on failure alike, so Mission's reply handler can
						// close the "FINISH_ASMT" loading UI opened above.
						Contexts.World.CreateEntity().AddWorldProxyServerResp(
							apiCmd, res);
					}
				);
			} else {
				UIOpener.OpenQuestRewardTooltip(kPointerEventData.pressPosition, gdReward.id);
			}
		}
	}
}
