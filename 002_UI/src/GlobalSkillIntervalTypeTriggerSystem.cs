/*
 * Turns an expired global-skill timer into two new entities. The first is a triggered-skill entity
 * that carries the team and the skill and waits out the skill's effect delay. The second is a
 * one-shot event entity announcing the skill id and team. The event entity is flagged for
 * destruction immediately, so it lives only until the destroy pass runs.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;

public class GlobalSkillIntervalTypeTriggerSystem : ReactiveSystem<BattleEntity>
{
    readonly BattleContext _battleContext;
    BattleManagerContext   _battleManagerContext;

    public GlobalSkillIntervalTypeTriggerSystem (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context)
	{
		return context.CreateCollector(BattleMatcher.BattleGlobalSkillTimer);
	}
	
	protected override bool Filter (BattleEntity entity)
	{
        // The collector fires on timer changes only, so an entity with an expired timer but no
        // skill instance is skipped here.
        return entity.hasBattleGlobalSkillInst && entity.hasBattleGlobalSkillTimer && entity.battleGlobalSkillTimer.Value <= 0.0f;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var triggerEntity in entities)
        {
            var triggered = _battleContext.CreateEntity();
            triggered.AddBattleGlobalSkillTriggered(triggerEntity.battleGlobalSkillInst.Team, triggerEntity.battleGlobalSkillInst.GlobalSkill);
            triggered.AddBattleTimerGlobalSkillPreDelay(triggerEntity.battleGlobalSkillInst.GlobalSkill.effectDelay);
            
            var battleEvtGlob = _battleContext.CreateEntity();
            battleEvtGlob.AddBattleEventGlobalSkillTriggered(triggerEntity.battleGlobalSkillInst.GlobalSkill.id, triggerEntity.battleGlobalSkillInst.Team);
            battleEvtGlob.isBattleDestroyed = true;
        }
    }
}
