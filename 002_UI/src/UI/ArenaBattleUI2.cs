/*
 * Runs the arena battle screen on top of the shared battle UI base. It sets its battle name and
 * party type before the base setup, shows the opponent's nickname as the zone title, and opens the
 * arena party each time the screen is enabled. The give-up button is shown when combat starts and
 * hidden on victory or defeat. The Android back key only triggers it while the button is in its
 * normal state and visible. When the finish-battle response arrives, the screen returns to the
 * idle battle view, clears this battle's pools and restarts the background music. Once idle battle
 * resources are ready, it opens a victory or defeat result that closes this screen when dismissed.
 */
using System.Collections.Generic;
using ButtonComponents;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI
{
	public class ArenaBattleUI2 : BattleUIBase
	{
		protected override void Awake()
		{
			// Both fields are assigned before base.Awake, so the base setup already sees the arena
			// battle name and party type.
			_battleName = "ArenaBattle";
			_partyType = GameEnums.PartyType.Arena;
			base.Awake();
		}

		protected override void Start()
		{
			base.Start();

			// The opponent's social entity is found by the UID held in ArenaManager, and its
			// nickname becomes the zone title.
			var enemyPartyEntity = Contexts.World.GetSocialUserEntity(ArenaManager.EnemyPlGaUID);
			ZoneText.SetText(enemyPartyEntity.SocialNickname);
		}

		private void OnEnable()
		{
			Party.Open(_battleName, _partyType);

			var battleContext = Contexts.BattleManager(_battleName);

			// 포기 버튼 상태 초기화
			GiveUpButton.SetButtonState(DarkableButtonComponents.ButtonState.Normal, false);
		}


		protected override void OnDestroy()
		{
			// Arena enemy parties are removed from the world before the base teardown runs.
			Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("Arena");
			base.OnDestroy();
		}

		public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FF.FuncResBase Resp)
		{
			// Only the finish-battle command is handled here; every other response is ignored by
			// this screen.
			if (ApiCmd == "arena/finishBattle")
			{
				FinishBattle(Resp);
			}
		}

		public override void OnAndroidBackButton()
		{
			if (GiveUpButton.State == DarkableButtonComponents.ButtonState.Normal && GiveUpButton.gameObject.activeSelf)
			{
				OnClickGiveUpButton();
			}
		}

		public override void OnBtlMgrAnyStateVictory(BattleManagerEntity entity)
		{
			GiveUpButton.gameObject.SetActive(false);
		}

		public override void OnBtlMgrAnyStateDefeat(BattleManagerEntity entity)
		{
			GiveUpButton.gameObject.SetActive(false);
		}

		private void FinishBattle(FF.FuncResBase resp)
		{
			FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
				delegate (IBattleViewEventHandler handler, BaseEventData data)
				{
					handler.ShowBattleView("IdleBattle", true);
				});

			FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
				delegate (IBattleViewEventHandler handler, BaseEventData data)
				{
					handler.HideIdleBattle();
				});

			// Pooled objects are cleared under this battle's name after the view has been switched
			// back to idle.
			FF.GameInst.GOPC.ClearAllPools(_battleName);

			Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION, false, null);

			BattleResourceIDHelper battleResourceIDHelper = BattleResourceIDHelper.Create("IdleBattle", null);
			IEnumerable<string> partyMemCharIDs = battleResourceIDHelper.GetUnitIDs();
			IEnumerable<string> battleBgIDs = battleResourceIDHelper.GetBGIDs();
			FF.GameInst.BattleResourceManager.PrepareBattleResources(partyMemCharIDs, battleBgIDs, delegate
			{
				// The response is cast only after the idle resources are ready. Its victory flag
				// decides which result popup opens, and either popup closes this screen through
				// its CloseEvent.
				var result = (ArenaBattleFinish)resp;
				if(result.victory)
				{
					FF.UIOpener.OpenMenuUI("ui_arena", "ArenaBattleVictoryResult",
					delegate(GameObject go)
				    {
                        ArenaBattleVictoryResult component = go.GetComponent<ArenaBattleVictoryResult>();
                        component.Init(result);
						component.CloseEvent += delegate { Close(); };
                    });
				}
				else
				{
					FF.UIOpener.OpenMenuUI("ui_arena", "ArenaBattleDefeatResult",
					delegate(GameObject go)
				    {
						ArenaBattleDefeatResult component = go.GetComponent<ArenaBattleDefeatResult>();
						component.Init(result);
						component.CloseEvent += delegate { Close(); };
                    });
				}
			}, true);
		}



		#region IBattleManagerStateListener implementation

		public override void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
		{
			GiveUpButton.gameObject.SetActive(true);
		}

		#endregion

		#region IBattleManagerWaveListener implementation

		public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
		{
		}

		#endregion
	}
}
