/*
 * Reports each newly added BattleActiveSkillDotRemoveBleed component on any battle entity to every
 * listener registered for that event, with OwnerEID, EffectID, Duration and EffPrefab. The number
 * of calls multiplies: one entity and two listener entities with two listeners each give four
 * calls.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDotRemoveBleedEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDotRemoveBleedListener> _listenerBuffer;
 public BattleActiveSkillAnyDotRemoveBleedEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDotRemoveBleedListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDotRemoveBleedListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillDotRemoveBleed.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillDotRemoveBleed;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
// The component is read once per changed entity and shared by all of that entity's calls.
var c=e.battleActiveSkillDotRemoveBleed;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDotRemoveBleedListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyDotRemoveBleed(e,c.OwnerEID,c.EffectID,c.Duration,c.EffPrefab);
};
};
};
}
}
