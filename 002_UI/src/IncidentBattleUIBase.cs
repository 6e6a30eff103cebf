using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Events;
using FF.Res;

namespace UI.Incident
{
    /// <summary>
    /// Battle UI of the incident battles: shows the wave count, and when the incident's finish
    /// reply comes back returns to the idle battle and shows the incident's victory result (or
    /// just closes after a defeat). The incident UIs set _battleName and _partyType in Awake.
    /// </summary>
    public abstract class IncidentBattleUIBase : BattleUIBase
    {
        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
            var context = Contexts.BattleManager(_battleName);
            var totalWaveCount = context.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
            WaveText.SetText(Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", string.Format("{0}/{1}", (int)wave, totalWaveCount)));
        }

        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            if (ApiCmd == "tdIncident/finishBattle" || ApiCmd == "tdIncident/finishBattleV2")
            {
                HandleIncidentBattleFinishedResp(Resp);
            }
        }

        private void HandleIncidentBattleFinishedResp(FuncResBase resp)
        {
            Close();
            if (!resp.IsOK)
            {
                UIOpener.OpenMessageBox("ErrorCode: " + resp.fec, MsgPopup.ButtonFlag.OK);
                return;
            }

            UIOpener.OpenLoadingUI("tdIncident/finishBattle");
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView("IdleBattle", true));
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.HideIdleBattle());
            GameInst.GOPC.ClearAllPools(_battleName);
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION);

            var idleBattleResIDs = BattleResourceIDHelper.Create("IdleBattle");
            GameInst.BattleResourceManager.PrepareBattleResources(idleBattleResIDs.GetUnitIDs(), idleBattleResIDs.GetBGIDs(), () =>
            {
                UIOpener.CloseLoadingUI("tdIncident/finishBattle");
                var result = resp as TDIncidentFinishBattle;
                if (result == null || !result.victory)
                {
                    return;
                }

                UIOpener.OpenMenuUI(Utilities.UnityResourceHelper.Incident, GetVictoryResultName(), go =>
                {
                    var victoryResult = go.GetComponent<IncidentBattleVictoryResultBase>();
                    victoryResult.ModalOpenSfxID = "UI_STAGE_CLEAR";
                    victoryResult.SetResult(result.addValuResults);
                });
            }, true);
        }

        private string GetVictoryResultName()
        {
            switch (_battleName)
            {
                case GameConsts.BattleNameConst.IncidentGoldBattleName: return "IncidentDpsBattleVictoryResult";
                case GameConsts.BattleNameConst.IncidentCrystalBattleName: return "IncidentSlimeBattleVictoryResult";
                default: return "IncidentDefenseBattleVictoryResult";
            }
        }
    }

    /// <summary>
    /// Victory result of an incident battle: its rewards, and home as the only way on, since an
    /// incident battle has no next stage. The incident results set the battle, party and dungeon
    /// ID prefix in Awake.
    /// </summary>
    public class IncidentBattleVictoryResultBase : BattleVictoryResultBase
    {
        protected string _partyID;
        protected string _incidentDungeonIDPrefixConst;

        protected override void Start()
        {
            base.Start();
            if (nextButton != null)
            {
                nextButton.SetActive(false);
            }
        }

        public override void OnBackgroundClickedEvent(object sender, System.EventArgs args)
        {
            OnHomeButtonClicked();
        }
    }
}
