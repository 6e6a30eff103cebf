/*
 * Shows how many enemies are left in the battle named by battleName. Awake registers the wave
 * listener, but the death listener is added from Update, which checks each frame until the battle
 * context exists and has its listener entity. Each wave resets the count from that wave's spawn
 * list, and each qualifying death lowers it by one. Both paths refresh the text, and OnDestroy
 * removes each listener that is still registered.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;
using Spine;
using UnityEngine;
using Event = Spine.Event;
using Object = UnityEngine.Object;

namespace UI
{
    public class MonsterCounterUI : MonoBehaviour, IBattleUnitStateAnyDeadListener, IBtlMgrAnyWaveListener
    {
        public LocalizedText counterText;
        public string battleName;

        private int _counter;

        /// <summary>
        /// Set once the death listener is added, so Update stops checking and cannot add the
        /// listener a second time.
        /// </summary>
        private bool _btlCtxReady = false;

        private void Awake()
        {
            var btlMgrCtx = Contexts.BattleManager(battleName);

            if (btlMgrCtx != null && btlMgrCtx.isBtlMgrListenerUI)
            {
                btlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyWaveListener(this);
            }
        }

        private void OnDestroy()
        {
            var btlCtx = Contexts.Battle(battleName);
            
            if (btlCtx != null && btlCtx.isBattleListenerUI && btlCtx.battleListenerUIEntity.hasBattleUnitStateAnyDeadListener)
            {
                btlCtx.battleListenerUIEntity.RemoveBattleUnitStateAnyDeadListener(this, true);
            }
            
            var btlMgrCtx = Contexts.BattleManager(battleName);

            if (btlMgrCtx != null && btlMgrCtx.isBtlMgrListenerUI && btlMgrCtx.btlMgrListenerUIEntity.hasBtlMgrAnyWaveListener)
            {
                btlMgrCtx.btlMgrListenerUIEntity.RemoveBtlMgrAnyWaveListener(this, true);
            }
        }

        private void Update()
        {
            if (_btlCtxReady == false)
            {
                var btlCtx = Contexts.Battle(battleName);

                if (btlCtx != null && btlCtx.isBattleListenerUI)
                {
                    _btlCtxReady = true;

                    btlCtx.battleListenerUIEntity.AddBattleUnitStateAnyDeadListener(this);
                }
            }
        }

        private void UpdateCounter()
        {
            counterText.SetText(_counter.ToString());
        }

        /// <summary>
        /// Counts only enemy-team units that are not token units and not flagged
        /// isBattleSubUnitDOPE. For example, a count of 5 drops to 4 when one such enemy dies, but
        /// stays at 5 when a token unit dies.
        /// </summary>
        public void OnBattleUnitStateAnyDead(BattleEntity entity)
        {
            var btlCtx = Contexts.Battle(battleName);
            
            if (entity.battleTeam.Value == GameEnums.TeamType.Enemy &&
                btlCtx.LogicService.IsTokenUnit(entity) == false && 
                entity.isBattleSubUnitDOPE == false)
            {
                _counter--;
                UpdateCounter();
            }
        }

        public void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
            // The count is replaced rather than added to, so units left over from the previous
            // wave are no longer counted.
            _counter = waveSpawnGen.GetAllUnitInfos(false).Count;
            UpdateCounter();
        }
    }
}
