/*
 * Test panel that shows the world's Nightmare record and drives its server requests.
 * UpdateOpenInfo fills the text fields from Contexts.World. When an open ID is set and the next
 * stage is below the limit, it also works out that stage's group, room, spawn waves and reward
 * lists. The open, reset, start, finish and skip handlers each call an F2L3FT function and apply
 * the returned changes to the world. All of them except start also replace the world Nightmare
 * value, and the listener callback then reruns UpdateOpenInfo while the panel is enabled. Start
 * captures the instance open at that moment once, and Update counts down its remaining time every
 * frame.
 */
using FF;
using FF.Res;
using static FF.Res.RoomMgr;
using GameEnums;
using System.Collections.Generic;
using FENVOLIA.Backend;
using UI.ContTest;
using GameData;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using GameData.JsonObject;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using Utilities;

namespace UI.ContTest
{
	using Room = GameData.JsonObject.Room;
	using Nightmare = FF.Res.RoomMgr.Nightmare;
	public class ContTestBattleNightmare : ContTestWindowBase, IWorldAnyNightmareAnyNightmareListener
	{
		/// <summary>
		/// Inspector-assigned labels: the first five are filled by UpdateOpenInfo, while
		/// OpenIDNowText and TimeLeftText come from _coInst via UpdateCOInst and Update.
		/// </summary>
		public Text OpenIDServerText;
		public Text SetIDText;
		public Text SelValueText;
		public Text ClearStageText;
		public Text LastInfoText;
		public Text OpenIDNowText;
		public Text TimeLeftText;

		protected ContOpenInst _coInst; // For now, 실행 시간일 것이다. (<= On Server Time)
		/// <summary>
		/// Set after a successful start response and cleared after every finish response, whatever
		/// its outcome.
		/// </summary>
		protected bool _btlStarted; // 배틀을 시작했는지

		protected override void Start()
		{
			base.Start();

			// Read only once here; if nothing is open now it stays null, so the countdown in
			// Update never runs for this panel instance.
			_coInst = Contexts.World.GetNightmareInstForNow();
			_btlStarted = false;

			UpdateCOInst();
		}

		protected void OnEnable()
		{
			// Subscribing per enable limits Nightmare change events to while the panel is active;
			// the immediate refresh picks up any change made while it was disabled.
			Contexts.World.worldListenerUIEntity.AddWorldAnyNightmareAnyNightmareListener(this);
			UpdateOpenInfo();
		}

		protected void OnDisable()
		{
			Contexts.World.worldListenerUIEntity.RemoveWorldAnyNightmareAnyNightmareListener(this);
		}

		protected void UpdateOpenInfo()
		{
			Nightmare nightmare = Contexts.World.worldNightmareNightmare.Value;
			// Without an open ID, the fields show placeholders instead of old set data.
			OpenIDServerText.text = nightmare.IsOpenIDSet() ? nightmare.openID : "NONE (@Server)";
			SelValueText.text = nightmare.IsOpenIDSet() ? nightmare.selVal.ToString() : "";
			SetIDText.text = nightmare.IsOpenIDSet() ? nightmare.setID : "";
			string ct = nightmare.IsOpenIDSet() ? nightmare.clearStage.ToString() : "0";
			// The skip suffix depends only on IsSkippable, so it can appear next to the "0"
			// placeholder too.
			if (nightmare.IsSkippable) { ct = ct + " (Skip 가능)"; }
			ClearStageText.text = ct;

			string li;
			// A lastClearStage of 0 is treated as "no previous result"; otherwise the text shows
			// the last clear stage, its selVal and whether the reward was received.
			if (nightmare.lastClearStage == 0) { li = "NONE"; }
			else
			{
				li = string.Format("Clear={0}, SelVal={1}", nightmare.lastClearStage, nightmare.lastSelVal);
				if (!nightmare.lastRewRcvd) { li = li + " (보상 수령 가능)"; }
				else { li = li + " (보상 수령 완료)"; }
			}
			LastInfoText.text = li;

			if(nightmare.IsOpenIDSet())
			{
				int grpRmCnt = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
				NightmareSet dSet = Contexts.GameData.Get<NightmareSet>(nightmare.setID);

				int nextStage = Contexts.World.GetNightmareNextStage();
				if(nextStage < Contexts.World.GetNightmareMaxLimitStage())
				{
					// Both results are 1-based; with 5 rooms per group, stage 7 gives group 6/5+1
					// = 2 and room 6%5+1 = 2, while stage 5 gives group 1, room 5.
					int grpIdx = (nextStage - 1) / grpRmCnt + 1;
					int rmInGrp = (nextStage - 1) % grpRmCnt + 1;

					List<PassiveEffect> buffs= new List<PassiveEffect>();
					// Starts at group 2, so for stage groups 1 the list stays empty, and for group
					// 3 it holds the effects of groups 2 and 3.
					for(int ii = 2; ii <= grpIdx; ii ++)
					{
						NightmareGroup nextGroup = dSet.GetGroup(ii);
						buffs.AddRange(nextGroup.Effects);
					}

					// Converts the 1-based group and room numbers into 0-based list indices.
					Room room = dSet.Groups[grpIdx - 1].Rooms[rmInGrp - 1];

					//확률표 및 보상표에 스테이지 선도치 들어가는 곳.
					int selval = nightmare.selVal;
					// A dropSelVal of 0 makes the drop candidates below fall back to the regular
					// select for selVal instead of GetSelectDropForValue.
					int dropSelVal = nightmare.dropSelVal;

					// 그룹 레벨 스케일링
					var grpLvScale = Contexts.GameData.Get<NightmareGroupLevelScale>(grpIdx);

					//ScaledSpawnTable
					ScaledSpawnSelect spwSel = room.ScaledSpawnTable.GetSelectForValue(selval);
					// Waves are numbered from 1. Each level delta is the room's own delta plus the
					// group scale's; for example, a room mob delta of 2 and a unitLvDelta of 3
					// give 5.
					for(var ii = 1; ii <= spwSel.WavesForAllSeasons.Count; ii++)
					{
						var sWaveInfo = spwSel.GetWave(ii, 0).GetWaveSpawnInfoFor(selval, room.scaledSpawnLvDeltaMob + grpLvScale.unitLvDelta, room.scaledSpawnLvDeltaBoss + grpLvScale.bossLvDelta);
					}

					//Reward
					NightmareStageClear stageClear = Contexts.GameData.Get<NightmareStageClear>(nextStage);

					//DropScaledReward 보너스 버프용
					DictRewardBuffsBySource bfDict = Contexts.World.CalcRewardBuffsForNightmareDrop();

					// 보상표
					List<ValuObj> dedValuObjs = stageClear.DropScaledRewardTable.GetSelectForValue(selval).GetRewardForSelVal(selval, stageClear.DropScaledRewardBonus, bfDict, "NIGHTMARE", null);

					// Drop용 보상
					List<ValuObj> dedDropValuObjs = (dropSelVal == 0 ? stageClear.DropScaledRewardTable.GetSelectForValue(selval) : stageClear.DropScaledRewardTable.GetSelectDropForValue(dropSelVal)).CandiValuObjs;
					foreach(ValuObj vo in dedValuObjs)
					{
					}
					foreach(ValuObj vo in dedDropValuObjs)
					{
					}
				}
			}
		}

		protected void UpdateCOInst()
		{
			// TimeLeftText keeps "-" when _coInst is null, because Update only overwrites it when
			// an instance exists.
			OpenIDNowText.text = _coInst != null ? _coInst.openID : "NONE (For Now)";
			TimeLeftText.text = "-";
		}

		protected void Update()
		{
			if (_coInst != null)
			{
				// Recomputed every frame against Contexts.Start.GameTime and formatted as in-game
				// time.
				string left = TextFormatter.FormatTimeStringByInGame(_coInst.GetTimeLeft(Contexts.Start.GameTime));
				TimeLeftText.text = left;
			}
		}

		public void OnWorldAnyNightmareAnyNightmare(WorldEntity entity, Nightmare value)
		{
			// World.NightmareNightmare 바뀜
			UpdateOpenInfo();
		}

		// Nightmare Actions

		// 늘 F2L3FT.L3_tdNightmare_open를 호출합니다.
		// 과정 : 무조건 오픈을 처리함. OpenID가 바뀌었으면 하나 생성하고 Nightmare를 만들어서 리턴함. 그렇지 않으면 넘어감. 넘어간 경우의 FEC = "UPTODATE"
		public void OnOpenPress()
		{
			// The loading key must match the one closed in the callback. The callback closes it
			// first, so it closes on every response, including failures that show no toast.
			UIOpener.OpenLoadingUI("tdNightmare/open");
			F2L3FT.L3_tdNightmare_open((L3FuncRes l3FuncRes) =>
			{
				UIOpener.CloseLoadingUI("tdNightmare/open");

				if (l3FuncRes.IsOK())
				{
					TDNightmareOpen fnres = l3FuncRes.FuncResFromL3Res<TDNightmareOpen>();
					// Changes are applied before the Nightmare value is replaced, so the
					// listener-triggered UpdateOpenInfo sees both.
					Contexts.World.ApplyChanges(fnres);

					// 무조건 갱신
					Contexts.World.ReplaceWorldNightmareNightmare(fnres.nightmare);

					// Any fec other than "UPTODATE" is reported as a new open ID.
					bool openIDDiff = fnres.fec != "UPTODATE";
					if (openIDDiff)
					{
						// 새로운 오픈 ID가 시작했다고 알림
						UIOpener.OpenToastMessage(string.Format("[ContTest] Nightmare 신규 OpenID 시작: {0}. 지난 일정 보상 여부 = {1}", fnres.nightmare.openID, fnres.hasRewardForLast));
					}
					else
					{
						UIOpener.OpenToastMessage("[ContTest] Nightmare 이미 동일 OpenID라서 딱히 업데이트할 것 없음.");
					}

					// The reward popup is decided apart from openIDDiff, so it can appear whether
					// or not the open ID changed.
					if (fnres.hasRewardForLast)
					{
						// 보상을 팝업 UI에서 보여줌
						UIOpener.OpenCommonValuPopupUI(fnres.addValuResults);
					}
				}
				else if (l3FuncRes.fec == "CONTOPEN_INVALID")
				{
					// End
					UIOpener.OpenToastMessage("[ContTest] Nightmare 일정 종료 (OpenID가 일정에 의해 변경됨) - UI 리프레시 필요");
				}
			});
		}

		// 늘 F2L3FT.L3_tdNightmare_test_resetStates를 호출합니다. 실제 사용되지 않습니다. 과정 : Nightmare 상태를 모두 초기화함.
		// 테스트를 쉽게 하기 위한 초기화임.
		// Nightmare 상태를 초기화하는 용도.
		public void OnClearStatesPress()
		{
			UIOpener.OpenLoadingUI("tdNightmare/test_resetStates");
			F2L3FT.L3_tdNightmare_test_resetStates((L3FuncRes l3FuncRes) =>
			{
				UIOpener.CloseLoadingUI("tdNightmare/test_resetStates");

				if (l3FuncRes.IsOK())
				{
					TDNightmareTestResetStates fnres = l3FuncRes.FuncResFromL3Res<TDNightmareTestResetStates>();
					Contexts.World.ApplyChanges(fnres);

					// 무조건 갱신
					Contexts.World.ReplaceWorldNightmareNightmare(fnres.nightmare);
					UIOpener.OpenToastMessage("[ContTest] Nightmare 테스트 초기화 완료 (실제 구현에서는 사용하지 않음.)");
				}
			});
		}

		// 늘 F2L3FT.L3_tdNightmare_start를 호출합니다. 과정 : Nightmare 전투를 시작함 (무조건 다음 Stage 전투로 간주)
		// nightmare.clearStage + 1로 시작함.
		public void OnStartPress()
		{
			// Read before the request so the toast reports the stage as it was when the request
			// was sent.
			int nextStage = Contexts.World.GetNightmareNextStage();

			UIOpener.OpenLoadingUI("tdNightmare/start");
			F2L3FT.L3_tdNightmare_start((L3FuncRes l3FuncRes) =>
			{
				UIOpener.CloseLoadingUI("tdNightmare/start");

				if (l3FuncRes.IsOK())
				{
					TDNightmareStart fnres = l3FuncRes.FuncResFromL3Res<TDNightmareStart>();
					Contexts.World.ApplyChanges(fnres);
					UIOpener.OpenToastMessage(string.Format("[ContTest] 전투 시작됨. Stage={0}", nextStage));
					_btlStarted = true;
				}
				else if (l3FuncRes.fec == "CONTOPEN_INVALID")
				{
					// End
					UIOpener.OpenToastMessage("[ContTest] Nightmare 일정 종료 (OpenID가 일정에 의해 변경됨) - UI 리프레시 필요");
				}
			});
		}

		// 늘 F2L3FT.L3_tdNightmare_finish를 호출합니다. 과정 : Nightmare 전투를 클리어함 (무조건 다음 Stage 전투로 간주)
		// nightmare.clearStage + 1로 끝냄.
		public void OnEndPress()
		{
			// Captured before the response is applied, so the toast names the stage that was being
			// played.
			int nextStage = Contexts.World.GetNightmareNextStage();

			UIOpener.OpenLoadingUI("tdNightmare/finish");
			F2L3FT.L3_tdNightmare_finish((L3FuncRes l3FuncRes) =>
			{
				UIOpener.CloseLoadingUI("tdNightmare/finish");

				if (l3FuncRes.IsOK())
				{
					TDNightmareFinish fnres = l3FuncRes.FuncResFromL3Res<TDNightmareFinish>();
					Contexts.World.ApplyChanges(fnres);

					// 무조건 갱신
					Contexts.World.ReplaceWorldNightmareNightmare(fnres.nightmare);
					UIOpener.OpenToastMessage(string.Format("[ContTest] 전투 종료됨 Stage={0} 클리어.", nextStage));

					// 보상을 팝업 UI에서 보여줌
					UIOpener.OpenCommonValuPopupUI(fnres.addValuResults);
				}
				else if (l3FuncRes.fec == "CONTOPEN_INVALID")
				{
					// End
					UIOpener.OpenToastMessage("[ContTest] Nightmare 일정 종료 (OpenID가 일정에 의해 변경됨) - UI 리프레시 필요");
				}

				// Runs after every finish response, including failures, so a failed finish also
				// clears the flag.
				_btlStarted = false;
			});
		}

		// 늘 F2L3FT.L3_tdNightmare_skipStages를 호출합니다. 과정 : Nightmare 상태를 일정에 따라 스킵함.
		public void OnSkipPress()
		{
			// Read before the skip is applied; the toast reports this pre-skip next stage as the
			// starting point.
			int skipStage = Contexts.World.GetNightmareNextStage();

			UIOpener.OpenLoadingUI("tdNightmare/skipStages");
			F2L3FT.L3_tdNightmare_skipStages((L3FuncRes l3FuncRes) =>
			{
				UIOpener.CloseLoadingUI("tdNightmare/skipStages");

				if (l3FuncRes.IsOK())
				{
					TDNightmareSkipStages fnres = l3FuncRes.FuncResFromL3Res<TDNightmareSkipStages>();
					Contexts.World.ApplyChanges(fnres);

					// 무조건 갱신
					Contexts.World.ReplaceWorldNightmareNightmare(fnres.nightmare);
					UIOpener.OpenToastMessage(string.Format("[ContTest] 악몽 스킵됨 Stage={0}에서 시작.", skipStage));

					// 보상을 팝업 UI에서 보여줌
					UIOpener.OpenCommonValuPopupUI(fnres.addValuResults);
				}
				else if (l3FuncRes.fec == "CONTOPEN_INVALID")
				{
					// End
					UIOpener.OpenToastMessage("[ContTest] Nightmare 일정 종료 (OpenID가 일정에 의해 변경됨) - UI 리프레시 필요");
				}
			});
		}
	}
}
