/*
 * Clash-mode counterpart of the bottom battle UI, keyed by "ClashBattle" and the Clash party type,
 * which Awake assigns before base.Awake. At each wave it refreshes the zone and wave labels. On
 * the "tdAssaultClash/finishClash" response, it drops the clash battle and returns to the idle
 * battle view. Once the idle resources are prepared, it closes and routes to an error box, the
 * clash victory result, or the defeat path, which closes the loading UI opened by the home button
 * of ClashBattleDefeatResult.
 */
using System.Collections;
using System.Collections.Generic;
using static Battle.LogicService;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Res;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.AssaultClash
{
    /// <summary>
    /// 전투 메뉴 하단에 보이는 공통 UI
    /// </summary>
    public class ClashBattleUI : BattleUIBase
    {
        protected override void Awake()
        {
            _battleName = "ClashBattle";
            _partyType = GameEnums.PartyType.Clash;

            base.Awake();
        }

        #region 스테이지 정보

        /// <summary>
        /// 현재 웨이브가 시작할 때 UI 정보를 갱신
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="zone"></param>
        /// <param name="wave"></param>
        /// <param name="waveSpawnGen"></param>
        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
            // The labels are built only from the battle manager context for "ClashBattle".
            BattleManagerContext btlMgr = Contexts.BattleManager(_battleName);

            ObscuredString roomID = btlMgr.btlMgrRoomInfo.RoomID;
            
            int waveCount = btlMgr.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();

            ObscuredInt currentWave = btlMgr.btlMgrWave.Wave;

            GameData.JsonObject.Room gdRoom = Contexts.GameData.Get<GameData.JsonObject.Room>(roomID);

            string zoneTextPref = "BATTLE_ZONE_TEXT_CLASH";

            // The zone label is the BATTLE_ZONE_TEXT_CLASH string, a space, then the room's name.
            ZoneText.SetText(Contexts.Meta.TextService.Get(zoneTextPref) + " " + gdRoom.NameText);
            WaveText.SetText(Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", string.Format("{0}/{1}", currentWave, waveCount)));
        }

        #endregion

        #region 서버 응답

        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            // Any command other than finishClash passes through with no effect.
            switch (ApiCmd)
            {
                case "tdAssaultClash/finishClash":
                    HandleClashBattleFinishedResp(Resp);
                    break;
            }
        }
        
        private void HandleClashBattleFinishedResp(FuncResBase resp)
        {
            // 모든 상태가 갱신 되었으니깐 world ui stat을 날려버린다.
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView("IdleBattle", true));
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.HideIdleBattle());

            // Pooled objects of the clash battle are dropped here, before the idle battle's
            // resources load.
            GameInst.GOPC.ClearAllPools(_battleName);

            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION, false, null);

            BattleResourceIDHelper resHelper = BattleResourceIDHelper.Create("IdleBattle", null);
            IEnumerable<string> unitIdList = resHelper.GetUnitIDs();
            IEnumerable<string> bgIdList = resHelper.GetBGIDs();

            // All result UI work, including Close, waits until the idle battle's units and
            // backgrounds are prepared.
            GameInst.BattleResourceManager.PrepareBattleResources(unitIdList, bgIdList, () =>
            {
                Close();
                if (resp.IsOK == false)
                {
                    // On a failed response, the error box opens before the loading UI is closed.
                    UIOpener.OpenMessageBox("INCIDENT_CO_INVALID", MsgPopup.ButtonFlag.OK);
                    UIOpener.CloseLoadingUI("AssaultClash/ClashBattleDefeatResult");
                    return;
                }

                TDACFinishClash result = resp as TDACFinishClash;

                if (result.victory)
                {
                    // Opens the clash victory window from ui_clash with the clear sound and the
                    // rewards the server added.
                    UIOpener.OpenMenuUI("ui_clash", "ClashBattleVictoryResult", (go) => {
                        ClashBattleVictoryResult comp = go.GetComponent<ClashBattleVictoryResult>();
                        comp.ModalOpenSfxID = "UI_STAGE_CLEAR";

                        comp.SetResult(result.addValuResults);
                    });
                }
                else
                {
                    // 어떤 키로 종료되던간에 이미 격전지는 종료함. 끝냈다는 응답도 수신함.
                    // 다시 또 닫는 이유는 전투에서 빠져나갈 때 선택 파티와 트리거 아이템이 잠기기 때문.
                    // 굳이 데피리어드 응답받고 닫을 필요도 없음.
                    if(_defeatByGiveUp == false)
                        GameInst.EventManager.TriggerEvent<ICloseTopMenuUIEventHandler>((x, y) => x.CloseTopMenuUI());

                    UIOpener.CloseLoadingUI("AssaultClash/ClashBattleDefeatResult");
                }
            }, true);
        }

        #region Overridden methods

        protected override IEnumerator ShowDefeatResult()
        {
            // Waits three seconds before opening the clash defeat window.
            yield return new WaitForSeconds(3f);
            {
                UIOpener.OpenMenuUI("ui_clash", "ClashBattleDefeatResult");
            }
        }

        #endregion

        #endregion
    }
}
