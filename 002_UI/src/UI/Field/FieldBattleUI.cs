using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Res;

namespace UI.Field
{
    /// <summary>
    /// Window of the main field battle. It shows the zone and wave, and on the field finish reply
    /// goes back to the idle battle and opens the victory result.
    /// </summary>
    public class FieldBattleUI : BattleUIBase
    {
        /// <summary>
        /// _battleName and _partyType are set before base.Awake, which reads them.
        /// </summary>
        protected override void Awake()
        {
            _battleName = "MainBattle";
            _partyType = GameEnums.PartyType.MainBattle;
            base.Awake();
        }

        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
            BattleManagerContext btlMgr = Contexts.BattleManager(_battleName);
            int waveCount = btlMgr.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
            ZoneText.SetText(Contexts.Meta.TextService.Get("BATTLE_ZONE_TEXT", (int)zone));
            // Displays as current over total, e.g. "2/5".
            WaveText.SetText(Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", string.Format("{0}/{1}", (int)wave, waveCount)));
        }

        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            if (ApiCmd == "field/finishBattle")
            {
                HandleFieldBattleFinishedResp(Resp);
            }
        }

        private void HandleFieldBattleFinishedResp(FuncResBase resp)
        {
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView("IdleBattle", true));
            GameInst.GOPC.ClearAllPools(_battleName);
            Close();

            // A failed reply only shows a message; no result window opens.
            if (!resp.IsOK)
            {
                UIOpener.OpenMessageBox("POPUP_DUNGEON_INFO_UPDATE", MsgPopup.ButtonFlag.OK);
                return;
            }

            var result = (FieldFinishBattle)resp;
            if (result.victory)
            {
                UIOpener.OpenMenuUI("ui_fieldbattle", "FieldBattleVictoryResult", (go) =>
                {
                    var victoryResult = go.GetComponent<FieldBattleVictoryResult>();
                    victoryResult.ModalOpenSfxID = "UI_STAGE_CLEAR";
                    victoryResult.SetResult(result.nextZone, result.addValuResults, null);
                });
            }
            // A given-up battle has no defeat window whose home button tells the teardown that the battle is over.
            else if (_defeatByGiveUp)
            {
                GameInst.EventManager.TriggerEvent<IDungeonFinishedEventHandler>((handler, data) => handler.OnDungeonFinishedEvent(_battleName));
            }
        }
    }
}
