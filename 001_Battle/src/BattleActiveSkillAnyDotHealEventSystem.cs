/*
 * Notifies every DotHeal listener on any entity when a BattleActiveSkillDotHeal component is added
 * to a battle entity. Each call passes the entity, OwnerEID, EffectID, Duration, DotValue,
 * EffPrefab and HealerUnitID. The steps follow the Entitas reactive order: GetTrigger collects,
 * Filter screens, and Execute runs on what remains.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDotHealEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDotHealListener> _listenerBuffer;
 public BattleActiveSkillAnyDotHealEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDotHealListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDotHealListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillDotHeal.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillDotHeal;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillDotHeal;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
// The buffer is cleared before each refill so that one listener entity's listeners are not called
// again for the next entity.
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDotHealListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyDotHeal(e,c.OwnerEID,c.EffectID,c.Duration,c.DotValue,c.EffPrefab,c.HealerUnitID);
};
};
};
}
}
