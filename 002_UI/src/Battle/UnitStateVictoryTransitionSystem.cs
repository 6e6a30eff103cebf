/*
 * Ties a regular unit's victory flag to its state transitions. The enter system stops the unit and
 * raises the flag when a transition targets Victory. The exit system lowers the flag when a
 * transition leaves Victory. Both collect entities that receive a BattleUnitStateTransition
 * component and accept only entities marked as battle units; DOPE sub-units go through their own
 * pair.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class UnitStateVictoryTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        /// <summary>
        /// Needed only for LogicService in Execute; the exit system stores no context.
        /// </summary>
        private BattleContext _battleContext;

        public UnitStateVictoryTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector<BattleEntity>(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Presence is checked again because the transition component may be gone by the time
            // the collected entities run.
            return entity.hasBattleUnitStateTransition
                && entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Victory
                && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                // The unit is stopped before its victory flag is raised, both in the same pass.
                _battleContext.LogicService.StopUnit(unitE);
                unitE.isBattleUnitStateVictory = true;
            }
        }
    }

    public class UnitStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        public UnitStateVictoryTransitionOnExitSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector<BattleEntity>(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Keys on TransitFrom, so the flag is cleared whatever state follows Victory.
            return entity.hasBattleUnitStateTransition
                && entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Victory
                && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                unitE.isBattleUnitStateVictory = false;
            }
        }
    }
}
