/*
 * Keeps the combat flag on entities in step with their portal state transition component. The
 * enter system sets the flag when a transition goes to Combat, and the exit system clears it when
 * a transition comes from Combat. Both collect on the same component, so a Combat-to-Combat
 * transition matches both, and the final flag depends on which system runs last.
 */
using System.Collections.Generic;
using Entitas;

// 전투상태 Enter -> isPortalStateCombat 설정
internal class PortalStateCombatTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
{
	public PortalStateCombatTransitionOnEnterSystem(IContext<BattleEntity> context) : base(context) { }

	protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
	{
		return context.CreateCollector(BattleMatcher.BattlePortalStateTransition);
	}

	protected override bool Filter(BattleEntity entity)
	{
		// Only the target state decides here; the previous state is not checked.
		return entity.hasBattlePortalStateTransition && entity.battlePortalStateTransition.TransitTo == GameEnums.PortalState.Combat;
	}

	protected override void Execute(List<BattleEntity> entities)
	{
		foreach (var e in entities)
		{
			e.isBattlePortalStateCombat = true;
		}
	}
}

// 전투상태 Exit -> isPortalStateCombat 초기화
internal class PortalStateCombatTransitionOnExitSystem : ReactiveSystem<BattleEntity>
{
	public PortalStateCombatTransitionOnExitSystem(IContext<BattleEntity> context) : base(context) { }

	protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
	{
		return context.CreateCollector(BattleMatcher.BattlePortalStateTransition);
	}

	protected override bool Filter(BattleEntity entity)
	{
		// Only the source state decides, so leaving Combat for any state clears the flag.
		return entity.hasBattlePortalStateTransition && entity.battlePortalStateTransition.TransitFrom == GameEnums.PortalState.Combat;
	}

	protected override void Execute(List<BattleEntity> entities)
	{
		foreach (var e in entities)
		{
			e.isBattlePortalStateCombat = false;
		}
	}
}
