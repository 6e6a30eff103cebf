/*
 * Flags every entity holding the gang-effect component for destruction once its timer has counted
 * down to zero or below, so the effect lives exactly as long as the timer set on it.
 */
using Entitas;

public class GangEffectDestroySystem : ReactiveSystem<BattleEntity>
{
    public GangEffectDestroySystem (BattleContext battleContext) : base(battleContext)
	{
	}

    protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context)
	{
		return context.CreateCollector(BattleMatcher.AllOf(
			BattleMatcher.Timer,
			BattleMatcher.BattleUnitCARMELITAGangEffect));
	}
	
	protected override bool Filter (BattleEntity entity)
	{
		// Using <= rather than == also catches a timer that has already dropped past zero.
		return entity.hasBattleUnitCARMELITAGangEffect && entity.hasTimer && entity.timer.Value <= 0.0f;
	}

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var d in entities)
        {
            d.isBattleDestroyed = true;
        }
    }
}
