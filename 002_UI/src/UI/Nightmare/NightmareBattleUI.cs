/*
 * Battle screen for the Nightmare party type. The header reads the next Nightmare stage and the
 * current wave out of the battle context. When the server answers the "tdNightmare/finish"
 * command, the screen switches the view back to the idle battle and clears this battle's pools. It
 * then loads idle battle resources, and once they are ready it closes itself and shows the
 * outcome. That outcome is a victory result, a defeat path, or a message box on a failed response.
 */
using FF;
using FF.Events;
using FF.Res;
using static Battle.LogicService;
using CodeStage.AntiCheat.ObscuredTypes;
using Sound;
using System.Collections;
using UI;
using UnityEngine.EventSystems;

namespace UI.Nightmare
{
	public class NightmareBattleUI : BattleUIBase
	{
		protected override void Awake()
		{
			_battleName = "NightmareBattle";
			_partyType = GameEnums.PartyType.Nightmare;
			base.Awake();
		}

		public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
		{
			BattleManagerContext context = Contexts.BattleManager(_battleName);
			// The zone and wave arguments are not used; both labels are rebuilt from the battle
			// context and world state.
			var totalWaveCount = context.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
			var remainingWaveCount = context.btlMgrWave.Wave;
			var zoneKey = "BATTLE_ZONE_TEXT_NIGHTMARE";
			ZoneText.SetText(Contexts.Meta.TextService.Get(zoneKey, Contexts.World.GetNightmareNextStage()));
			// Fills the BATTLE_WAVE_TEXT template with "wave/total", so wave 3 of 10 gives "3/10".
			WaveText.SetText(Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", string.Format("{0}/{1}", remainingWaveCount, totalWaveCount)) );
		}

		public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
		{
			// Other server responses are ignored here.
			if (ApiCmd == "tdNightmare/finish")
			{
				this.HandleNightmareBattleFinishedResp(Resp);
			}
		}

		private void HandleNightmareBattleFinishedResp(FuncResBase resp)
		{
			
			Contexts.World.RemoveWorldUIStatUpdatePartyInfo();
			// The idle battle view is shown first and HideIdleBattle is sent after it, both
			// through the event manager.
			GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
			{
				handler.ShowBattleView("IdleBattle", true);
			});				
			GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
			{
				handler.HideIdleBattle();
			});
			GameInst.GOPC.ClearAllPools(_battleName);
			BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION);
			var idleBattleResID = BattleResourceIDHelper.Create("IdleBattle");
			var idleBattleUnitResourceIDSet = idleBattleResID.GetUnitIDs();
			var idleBattleBackGroundIDSet = idleBattleResID.GetBGIDs();
			// Everything in this callback, including Close, runs only after the idle battle
			// resources have been prepared.
			GameInst.BattleResourceManager.PrepareBattleResources(idleBattleUnitResourceIDSet, idleBattleBackGroundIDSet, delegate
			{
				
				Close();
				// A failed response shows a message whose OK button clears both the menu and modal
				// UI stacks.
				if (!resp.IsOK)
				{
					UIOpener.OpenMessageBox("POPUP_DUNGEON_INFO_UPDATE", MsgPopup.ButtonFlag.OK, delegate ()
					{
						GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(delegate (IClearMenuUIStackEventHandler x, BaseEventData y)
						{
							x.ClearMenuUIStack();
						});
						GameInst.EventManager.TriggerEvent<IClearModalUIStackEventHandler>(delegate (IClearModalUIStackEventHandler x, BaseEventData y)
						{
							x.ClearModalUIStack();
						});
					});
					UIOpener.CloseLoadingUI("Nightmare/NightmareBattleDefeatResult");
				}
				else
				{
					// The cast relies on a successful finish response being a TDNightmareFinish.
					TDNightmareFinish tdNightResp = (TDNightmareFinish)resp;
					if (tdNightResp.victory)
					{
						UIOpener.OpenMenuUI("ui_nightmare", "NightmareBattleVictoryResult", delegate (UnityEngine.GameObject go)
						{
							var victoryResult = go.GetComponent<NightmareBattleVictoryResult>();
							// The sound ID is set before SetResult.
							victoryResult.ModalOpenSfxID = "UI_STAGE_CLEAR";
							victoryResult.SetResult(tdNightResp.addValuResults);
						});
					}
					else
					{
						// The top menu is closed only for a defeat that did not come from giving
						// up.
						if (!_defeatByGiveUp)
						{
							GameInst.EventManager.TriggerEvent<ICloseTopMenuUIEventHandler>(delegate (ICloseTopMenuUIEventHandler x, BaseEventData y)
							{
								x.CloseTopMenuUI();
							});
						}
						UIOpener.CloseLoadingUI("Nightmare/NightmareBattleDefeatResult");
					}
				}
			}, true);
		}

		protected override IEnumerator ShowDefeatResult()
		{
			// Waits three seconds of scaled game time before opening the defeat result.
			yield return new UnityEngine.WaitForSeconds(3f);
			UIOpener.OpenMenuUI("ui_nightmare", "NightmareBattleDefeatResult");
		}
	}

}
