using Entitas;
using FF;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.BaseAnimationToggleComponents;
using UI.ButtonComponents;
using UI.DungeonEffectWindowComponents;
using UI.IconGrids;
using UI.IconSlotGrids;
using UI.ManageParty;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Sound;
using GameEnums;
using Utilities;
using FENVOLIA.Backend;

namespace UI
{
    public partial class ClashDungeonLobby : T1MenuUI, IBtlMgrEventAnyIdleBattleTeardownedListener, IWorldProxyAnyServerRespListener
    {
        private ContOpenFeat _feature;
        private string _instID;
        private string _openID;

        public List<GameObject> GroupTogglePanels;
        public List<BaseToggle> GroupToggles;
        public Text MonsterPowerText;
        public MonsterIconGrid MonsterIconGrid;
        public PartyMemberBoard PartyMemberBoard;
        public ValuIconGrid RewardIconGrid;

        public GameObject OpenClashDebuffInfoPopupButtonPanel;

        public void Init(string instID)
        {
            _feature = ContOpenFeat.GDTimedDgn;
            _instID = instID;

            var entity = Contexts.Start.GetContOpenEntity(_feature, instID);
            var gsmTime = entity.startContOpenTimeState;
            var openEntity = entity.ContOpen;

            var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(openEntity.cmTypeID);
            // The open ID includes the loop index, so every repeat of the timed content gets its
            // own ID.
            _openID = ContOpenBase.OpenIDFor(openEntity.Feature, openEntity.instID, gsmTime.LoopIdx);

            // 현재 컨텐츠의 파티를 사용한다.
            Contexts.World.CopyPartyFromDefaultIfStateInit(PartyType.Clash);
            PartyMemberBoard.Init(PartyType.Clash);

            // 현재 플레이중인 클래시 던전으로 설정
            Contexts.World.ReplaceWorldRacCurrentPlayingID(gdRAC.id_s);

            // 현재 사용하는 패시브 테이블을 정리한다.
            Contexts.WorldUnitHelperService.UpdateUserClashEffects();

            FF.UIOpener.OpenLoadingUI("CallOpenAssaultIfNotYet");
            // Lobby content is built only after the server confirms the assault is open, because
            // the selection value comes from that state.
            Contexts.World.CallOpenAssaultIfNotYet(gdRAC.id, _openID, () =>
            {
                FF.UIOpener.CloseLoadingUI("CallOpenAssaultIfNotYet");
                var openData = Contexts.World.GetRoomAssaultClashEntity(openEntity.cmTypeID).GetRacSelVal(_openID);
                ScaledSpawnSelect select = gdRAC.ClashRoom.ScaledSpawnTable.GetSelectForValue(openData);

                // Groups past the number of waves in the selection stay hidden, and their toggles
                // get no listeners.
                int count = Enumerable.Count(select.WavesForAllSeasons);
                for (int i = 0; i < Enumerable.Count(GroupTogglePanels); i++)
                {
                    GroupTogglePanels[i].gameObject.SetActive(i < count);
                }

                long summaryPower = 0;
                for (int i = 0; i < GroupToggles.Count; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }

                    // Groups are numbered from 1, so toggle 0 maps to group 1.
                    var groupIndex = i + 1;
                    // The index is copied into a local so each closure keeps its own group; the
                    // loop variable would be shared.
                    GroupToggles[i].ToggleStateChangedEvent.AddListener((ToggleState value) =>
                    {
                        OnGroupToggleValuChanged(groupIndex, value);
                    });

                    var wave = select.GetWave(groupIndex, 0);
                    // The total power adds only the first wave of each group, using the
                    // AssaultRoom level deltas.
                    summaryPower += Contexts.GameData.GetScaledSpawnWavePowerFromCache(wave, gdRAC.AssaultRoom.scaledSpawnLvDeltaMob, gdRAC.AssaultRoom.scaledSpawnLvDeltaBoss);
                }
                MonsterPowerText.text = FFInteger.FormattedStr(summaryPower, FFInteger.FormatType.TwoDecimals);
                // Selecting the first toggle fills the monster grid for group 1, so at least one
                // wave is assumed.
                GroupToggles[0].SetToggleState(ToggleState.Selected, true);

                UpdateOpenClashDebuffInfoPopupButtonPanel();

                // 현재 보상을 나타낸다
                var dictBuffForReward = Contexts.World.CalcRewardBuffs(PsvEffRewardFeature.TDAssaultClash);
                var reward = gdRAC.ClashRoom.ScaledRewardTable.GetSelectForValue(openData);
                var mergedList = reward.GetRewardForSelVal(openData, null, dictBuffForReward, "CLASH", null);
                // Candidate rewards are added after the buffed rewards, so the grid shows them
                // last.
                mergedList.AddRange(reward.CandiValuObjs);

                RewardIconGrid.Init(mergedList);
            });
        }

        /// <summary>
        /// Only selection matters; returning to Normal is ignored so deselecting does not rebuild
        /// the grid.
        /// </summary>
        public void OnGroupToggleValuChanged(int groupIndex, ToggleState value)
        {
            if (value == ToggleState.Normal)
            {
                return;
            }

            var openEntity = Contexts.Start.GetContOpenEntity(_feature, _instID).ContOpen;
            var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(openEntity.cmTypeID);
            var entity = Contexts.World.GetRoomAssaultClashEntity(openEntity.cmTypeID);
            var openData = entity.GetRacSelVal(_openID);

            // 몬스터 정보 아이콘 생성
            ScaledSpawnSelect select = gdRAC.ClashRoom.ScaledSpawnTable.GetSelectForValue(openData);
            ScaledSpawnWave scaledWave = select.GetWave(groupIndex, 0);
            // The monster grid uses the ClashRoom level deltas, while the total power uses the
            // AssaultRoom ones.
            FF.Res.WaveSpawn wave = scaledWave.GetWaveSpawnInfoFor(openData, gdRAC.ClashRoom.scaledSpawnLvDeltaMob, gdRAC.ClashRoom.scaledSpawnLvDeltaBoss);
            MonsterIconGrid.Init(wave.GetAllUnitInfos(false));
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickEditPartyButton()
        {
            FF.UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", (GameObject go) =>
            {
                var popup = go.GetComponent<ManageParty.ManageParty>();
                popup.Open(PartyType.Clash.ToString());
                popup.ShowButton(ManageParty.ManageParty.ButtonFlag.REVERT | ManageParty.ManageParty.ButtonFlag.ENTER);
                // Entering from party edit runs the lobby's own enter flow.
                popup.EnterBattleEvent += (object sender, EventArgs args) =>
                {
                    OnClickEnterButton();
                };
            });
        }

        public void OnClickOpenClashDebuffInfoPopupButton()
        {
            var openEntity = Contexts.Start.GetContOpenEntity(_feature, _instID).ContOpen;
            var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(openEntity.cmTypeID);

            var rowModelViews = new List<IEffectRowModelView>();
            foreach (var effectGroup in gdRAC.ClashEffGroups)
            {
                var rowModel = new DungeonRowModel
                {
                    EffectName = Contexts.Meta.TextService.Get(effectGroup.nameTextID),
                    EffectDesc = string.Empty,
                    EffectIconAssetBundlePath = "ui_battle",
                    EffectIconPrefabPath = effectGroup.iconImageID ?? "",
                    IsShowinLevelPanelRequired = false
                };

                for (int i = 0; i < effectGroup.Effects.Count; i++)
                {
                    PassiveEffect data = effectGroup.Effects[i];
                    rowModel.EffectDesc = rowModel.EffectDesc + data.GetEffectTextFull(null);
                    // Effect lines are joined with newlines and no trailing newline; for 3 effects
                    // the result is "a\nb\nc".
                    rowModel.EffectDesc = rowModel.EffectDesc + ((i < effectGroup.Effects.Count - 1) ? "\n" : string.Empty);
                }

                rowModelViews.Add(rowModel);
            }

            UIOpener.OpenMenuUI("ui_battle", "DungeonBuffNuffPopupNew", delegate (GameObject go)
            {
                var popup = go.GetComponent<DungeonEffectWindow>();
                popup.Init(new DungeonCommonModel
                {
                    TitleName = "CLASH_DUNGEON_DEBUFF",
                    EffectRowModelViews = rowModelViews.GetEnumerator()
                });
            });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (MonsterIconGrid)
            {
                MonsterIconGrid.CleanUp();
            }
            if (RewardIconGrid)
            {
                RewardIconGrid.CleanUp();
            }

            // Removing the listener here prevents server responses from reaching a destroyed
            // lobby.
            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
        }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI)
            {
                if (Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener)
                {
                    // The listener is removed first so a later teardown does not run the battle
                    // start again.
                    Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this, true);
                }
            }
			// BM의 OnDestroy에서 코루틴을 실행시키는 경우를 방지하기 위해서 LateUpdate로 인한 한 프레임을 대기한다
			StartCoroutine(ProceedToBattle());
        }

		private IEnumerator ProceedToBattle()
		{
			// This waits in real time so a paused timescale cannot stall it.
			yield return new WaitForSecondsRealtime(0.1f);

			string battleMgrID = "Clash";
			Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(battleMgrID, true);
			Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(battleMgrID, TeamType.User);

			UIOpener.OpenMenuUI("ui_clash", "ClashBattle");
			FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((IBattleViewEventHandler handler, BaseEventData data) =>
			{
				handler.ShowBattleView("ClashBattle", true);
			});
			FF.GameInst.GOPC.ClearAllPools("IdleBattle");
			// It depends on _resStartBattle, which is set only by a successful start response.
			BattleResourceIDHelper res = BattleResourceIDHelper.Create("ClashBattle", _resStartBattle);
			FF.GameInst.BattleResourceManager.PrepareBattleResources(res.GetUnitIDs(), res.GetBGIDs(), () =>
			{
				Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("ClashBattle", true);
			}, true);
		}

        private FF.Res.TDACStartClash _resStartBattle;
		public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
		{
        }

        public void UpdateOpenClashDebuffInfoPopupButtonPanel()
        {
            var openEntity = Contexts.Start.GetContOpenEntity(_feature, _instID).ContOpen;
            var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(openEntity.cmTypeID);
            OpenClashDebuffInfoPopupButtonPanel.SetActive(true);
        }

        private void OnStartClashResp(L3FuncRes l3FuncRes)
        {
            if (l3FuncRes.IsOK())
            {
                var resp = FuncHelper.FuncResFromL3Res<FF.Res.TDACStartClash>(l3FuncRes);
                Contexts.World.ApplyChanges(resp);
                Contexts.Meta.RandomService.SetSeed("ClashBattle", resp.seed);
                string battleMgrID = "ClashBattle";
                BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION_CLASH, false, null);
                Contexts.BattleManager(battleMgrID).BattleStart(battleMgrID, resp, null, this);
                // This is stored after BattleStart, and the teardown callback later reads it to
                // prepare resources.
                _resStartBattle = resp;
                return;
            }

            if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                FF.UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () =>
                {
                    // Closing this loading key happens only on the invalid-content error path.
                    FF.UIOpener.CloseLoadingUI("entryBattle/preloadUnits");
                    Close();
                });
            }
        }
    }
}
