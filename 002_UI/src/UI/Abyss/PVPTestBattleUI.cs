/*
 * Battle HUD for the PVPTestBattle, using the PVP opponent party type. On enable it opens that
 * party and resets the give-up button. Battle-manager state callbacks show the give-up button
 * during combat and hide it on victory or defeat. Any server response from the world proxy ends
 * the battle: the UI closes, battle markers are removed, running coroutines stop, the idle battle
 * view is shown again and this battle's pools are cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FF;
using static Battle.LogicService;
using FENVOLIA.Backend;
using UI.Abyss;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using FF.Res;
using Views.Components;
using Battle;
using System.Collections.Generic;
using FF.Events;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI.Abyss
{
    public class PVPTestBattleUI : BattleUIBase
    {
        protected override void Awake()
        {
            _battleName = "PVPTestBattle";
            _partyType = GameEnums.PartyType.PVPOpponent;
            base.Awake();
        }

        private void OnEnable()
        {
            Party.Open(_battleName, GameEnums.PartyType.PVPOpponent);

            Contexts.BattleManager(_battleName);

            GiveUpButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal, false);
        }

        private void HandleAbyssBattleFinishedResp()
        {
            FinishBattle();
        }

        /// <summary>
        /// Unlike the abyss UI, no command filter is applied: every response finishes the battle,
        /// whatever its command or result.
        /// </summary>
        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            HandleAbyssBattleFinishedResp();
        }

        public override void OnAndroidBackButton()
        {
            //GiveUp 버튼이 있다면 항복 버튼 처럼 동작시킨다.
            if(GiveUpButton.State == global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal &&
                GiveUpButton.gameObject.activeSelf)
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

        private void FinishBattle()
        {
            Close();
            Contexts.World.RemoveWorldEntryBattleStatus();
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();
            // Stops any coroutine this component still has running before leaving the battle.
            StopAllCoroutines();

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView("IdleBattle"));
            GameInst.GOPC.ClearAllPools(_battleName);
            
            BattleResourceIDHelper helper = BattleResourceIDHelper.Create("IdleBattle");
            IEnumerable<string> necessaryUnitIDs = helper.GetUnitIDs();
            IEnumerable<string> necessaryBGIDs = helper.GetBGIDs();
            // Idle battle resources are prepared with an empty completion callback, so nothing
            // here waits for their loading.
            GameInst.BattleResourceManager.PrepareBattleResources(necessaryUnitIDs, necessaryBGIDs, () =>
                {},
                true);
        }

        public override void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
        {
            GiveUpButton.gameObject.SetActive(true);
        }

        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
        }
    }
}
