/*
 * Runs the on-screen side of an incident dungeon battle. It keeps the wave counter current. When
 * the server answers the finish command, it tears this battle down and then opens the victory
 * result or leaves. Teardown always runs in a fixed order before any result opens: stop party-info
 * updates, switch the battle views, clear this battle's object pools, close this screen. A failed
 * or lost finish closes the top menu unless the battle was given up. A defeat shown through
 * ShowDefeatResult waits before opening the shared field-battle defeat result.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Events;
using FF.Res;
using System.Collections;
using UnityEngine.EventSystems;

namespace UI.Incident
{
    /// <summary>
    /// Shared battle screen of the incident dungeons (gold, crystal, essence). Subclasses set
    /// _battleName and _partyType before base.Awake. The finish response of the battle switches
    /// back to the idle battle and opens this mode's victory result, named after the screen
    /// (IncidentDpsBattleUI opens IncidentDpsBattleVictoryResult).
    /// </summary>
    public abstract class IncidentBattleUIBase : BattleUIBase
    {
        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
            // The current wave is read from the battle context rather than from the wave argument;
            // e.g. wave 3 with 10 spawn waves puts "3/10" into BATTLE_WAVE_TEXT.
            BattleManagerContext context = Contexts.BattleManager(_battleName);
            var totalWaveCount = context.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
            WaveText?.SetText(Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", string.Format("{0}/{1}", context.btlMgrWave.Wave, totalWaveCount)));
        }

        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            // Every other server response is ignored here.
            if (ApiCmd == "tdIncident/finishBattle")
            {
                HandleIncidentBattleFinishedResp(Resp);
            }
        }

        private void HandleIncidentBattleFinishedResp(FuncResBase resp)
        {
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.HideIdleBattle();
            });
            GameInst.GOPC.ClearAllPools(_battleName);
            Close();

            // finish stays null when the response failed or is not a TDIncidentFinishBattle, which
            // sends the flow to the else branch.
            var finish = resp.IsOK ? resp as TDIncidentFinishBattle : null;
            if (finish != null && finish.victory)
            {
                // e.g. IncidentGoldBattleUI becomes IncidentGoldBattle, giving
                // IncidentGoldBattleVictoryResult; a type name without the UI suffix is used
                // whole.
                string resultName = GetType().Name;
                if (resultName.EndsWith("UI"))
                {
                    resultName = resultName.Substring(0, resultName.Length - 2);
                }
                UIOpener.OpenMenuUI("ui_incident", resultName + "VictoryResult", delegate (UnityEngine.GameObject go)
                {
                    var victoryResult = go.GetComponent<IncidentBattleVictoryResultBase>();
                    victoryResult.ModalOpenSfxID = "UI_STAGE_CLEAR";
                    // finish is captured by the callback, so its rewards reach the result once the
                    // result object has loaded.
                    victoryResult.SetResult(finish.addValuResults);
                });
            }
            else if (!_defeatByGiveUp)
            {
                // This branch is also reached by a successful response whose battle was not won.
                GameInst.EventManager.TriggerEvent<ICloseTopMenuUIEventHandler>(delegate (ICloseTopMenuUIEventHandler x, BaseEventData y)
                {
                    x.CloseTopMenuUI();
                });
            }
        }

        protected override IEnumerator ShowDefeatResult()
        {
            // WaitForSeconds counts scaled game time, so the wait stretches or shrinks with the
            // time scale.
            yield return new UnityEngine.WaitForSeconds(3f);
            UIOpener.OpenMenuUI("ui_fieldbattle", "FieldBattleDefeatResult");
        }
    }
}
