/*
 * Watches entities that hold both a timer and an attack group; once the timer reaches zero it
 * destroys the entity only if no entity is indexed under its id as an attack-group member, and
 * otherwise rechecks three seconds later.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameData.JsonObject;

public class AttackGroupDestroySystem : ReactiveSystem<BattleEntity>
{
	
    readonly BattleContext _battleContext;
	
    /// <summary>
    /// Constructor
    /// </summary>
	public AttackGroupDestroySystem (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
	}
	
	protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context)
	{
        return context.CreateCollector(BattleMatcher.AllOf(
            BattleMatcher.Timer,
            BattleMatcher.BattleAttackGroup
        ));
	}
	
	protected override bool Filter (BattleEntity entity)
	{
        return entity.hasBattleAttackGroup && entity.hasTimer && entity.timer.Value <= 0.0f;
	}
	
	protected override void Execute (List<BattleEntity> entities)
	{
        foreach (var d in entities)
        {
            // Entities whose attack-group eid equals this entity's id count as live members, and
            // while any remain the group entity is kept.
            if (!_battleContext.GetEntitiesWithBattleAttackGroupEid(d.id.Value).Any()) {
                d.isBattleDestroyed = true;
            }
            else {
                d.ReplaceTimer(3.0f);
            }
        }
	}
}
