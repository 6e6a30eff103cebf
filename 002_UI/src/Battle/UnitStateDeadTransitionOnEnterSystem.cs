/*
 * Reacts to units being given a transition to the Dead state: each one gets a death-delay timer of
 * 3, is stopped through the battle's logic service, and is flagged dead. For units with a world
 * entity id, one is moved from the team's entered count to its dead count in the battle manager
 * context, and the passive-effect death counter for that team is raised.
 */
using System.Collections.Generic;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    public class UnitStateDeadTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        public UnitStateDeadTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            // The manager context is looked up by this battle's name, so the counters belong to
            // this battle only.
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitStateTransition &&
                   entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Dead &&
                   entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                e.AddBattleTimerUnitDeadDelay(3);

                _battleContext.LogicService.StopUnit(e);

                if (e.hasBattleUnitWorldEid)
                {
                    // The collection is changed in place and then passed to Replace, because
                    // Replace is what raises the component-changed event that reactive systems
                    // watch.
                    var btlMgrUnitEnteredCount = _battleManagerContext.btlMgrUnitEnteredCount.Value;
                    btlMgrUnitEnteredCount[e.battleTeam.Value]--;
                    _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(btlMgrUnitEnteredCount);
                    var btlMgrUnitDeadCount = _battleManagerContext.btlMgrUnitDeadCount.Value;
                    btlMgrUnitDeadCount[e.battleTeam.Value]++;
                    _battleManagerContext.ReplaceBtlMgrUnitDeadCount(btlMgrUnitDeadCount);

                    _battleContext.LogicService.IncreasePsvEffTriggerUnitDeadCount(e.battleTeam.Value);
                }

                e.isBattleUnitStateDead = true;
            }
        }
    }
}
