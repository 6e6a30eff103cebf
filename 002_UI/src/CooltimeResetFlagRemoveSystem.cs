/*
 * Clears the attack-cooldown-reset flag on any entity whose active-skill cooldown has been added
 * or replaced with a value at or below zero.
 */
using Entitas;
using System.Collections.Generic;

public class CooltimeResetFlagRemoveSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;

    public CooltimeResetFlagRemoveSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        // The plain matcher collects on add, and in Entitas a replacement also counts as an add.
        return context.CreateCollector(BattleMatcher.BattleActiveSkillCooltime);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleActiveSkillCooltime && entity.battleActiveSkillCooltime.Value <= 0f;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            entity.isBattleUnitAtkCooltimeResetOn = false;
        }
    }
}
