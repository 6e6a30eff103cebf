/*
 * Ends auras by time. Any entity carrying both an aura and a timer is destroyed once the timer is
 * at or below zero; the linked effects are then removed by the destroy-reacting aura system.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle
{
    public class AuraRemoveSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public AuraRemoveSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        /// <summary>
        /// AllOf means only auras with a timer are collected; auras without one never expire here.
        /// </summary>
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) => context.CreateCollector(
            BattleMatcher.AllOf(
                BattleMatcher.Timer,
                BattleMatcher.BattleActiveSkillAura
                )
            );

        protected override bool Filter(BattleEntity entity) => entity.hasBattleActiveSkillAura && entity.hasTimer && ((float)entity.timer.Value <= 0);

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var effE in entities)
            {
                effE.isBattleDestroyed = true; //將光環消除
            }
        }
    }
}
