/*
 * Two reactive systems keep the victory flag of DOPE sub-units in step with their state
 * transitions. Both collect entities that receive a BattleUnitStateTransition component. The enter
 * system stops a sub-unit whose transition targets Victory and then raises its flag. The exit
 * system lowers the flag when a transition leaves Victory. Only entities marked as DOPE sub-units
 * pass either filter; regular units go through a matching pair that filters on isBattleUnit.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class SubUnitDOPEStateVictoryTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
	    /// <summary>
	    /// Kept only so Execute can reach LogicService; the exit system has no use for the context
	    /// and stores nothing.
	    /// </summary>
	    private BattleContext _battleContext;
        
        public SubUnitDOPEStateVictoryTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector<BattleEntity>(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // hasBattleUnitStateTransition is checked again because the component may be gone by
            // the time the collected entities are executed.
            return entity.hasBattleUnitStateTransition
                && entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Victory
                && entity.isBattleSubUnitDOPE;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                // The sub-unit is stopped first and flagged second, in the same pass.
                _battleContext.LogicService.StopUnit(unitE);
                unitE.isBattleUnitStateVictory = true;
            }
        }
    }

    public class SubUnitDOPEStateVictoryTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        public SubUnitDOPEStateVictoryTransitionOnExitSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector<BattleEntity>(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Matches on TransitFrom, so any transition out of Victory clears the flag, whatever
            // state comes next.
            return entity.hasBattleUnitStateTransition
                && entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Victory
                && entity.isBattleSubUnitDOPE;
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
