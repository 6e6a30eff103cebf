/*
 * Keeps the dead flag on entities in step with their portal state transition component. The enter
 * system sets the flag when a transition's target is Dead, and the exit system clears it when a
 * transition's source is Dead. Each system reacts when the transition component is added or
 * replaced, so the flag changes only on a new transition.
 */
using System.Collections.Generic;
using Entitas;

// Dead State Enter -> isPortalStateDead 설정
internal class PortalStateDeadTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
{
	readonly BattleContext        _battleContext;
	readonly BattleManagerContext _battleManagerContext;

	public PortalStateDeadTransitionOnEnterSystem (BattleContext battleContext) : base(battleContext)
	{
		_battleContext        = battleContext;
		_battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
	}

	protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
	{
		return context.CreateCollector(BattleMatcher.BattlePortalStateTransition);
	}

	protected override bool Filter(BattleEntity entity)
	{
		// Only the target state matters here; where the entity came from is not checked.
		return entity.hasBattlePortalStateTransition && entity.battlePortalStateTransition.TransitTo == GameEnums.PortalState.Dead;
	}

	protected override void Execute(List<BattleEntity> entities)
	{
		foreach (var e in entities)
		{
			e.isBattlePortalStateDead = true;
		}
	}
}

// Dead State Exit -> isPortalStateDead 초기화
internal class PortalStateDeadTransitionOnExitSystem : ReactiveSystem<BattleEntity>
{
	public PortalStateDeadTransitionOnExitSystem(IContext<BattleEntity> context) : base(context) { }

	protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
	{
		return context.CreateCollector(BattleMatcher.BattlePortalStateTransition);
	}

	protected override bool Filter(BattleEntity entity)
	{
		// Only the source state is checked, so leaving Dead for any other state clears the flag.
		return entity.hasBattlePortalStateTransition && entity.battlePortalStateTransition.TransitFrom == GameEnums.PortalState.Dead;
	}

	protected override void Execute(List<BattleEntity> entities)
	{
		foreach (var e in entities)
		{
			e.isBattlePortalStateDead = false;
		}
	}
}
