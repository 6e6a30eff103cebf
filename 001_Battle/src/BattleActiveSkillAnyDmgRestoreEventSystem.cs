/*
 * Announces each addition of a BattleActiveSkillDmgRestore component on any battle entity to all
 * DmgRestore listeners, on any entity. The changed entity is passed first, followed by OwnerEID,
 * EffectID, Value, Duration and EffPrefab read from the component.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDmgRestoreEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDmgRestoreListener> _listenerBuffer;
 public BattleActiveSkillAnyDmgRestoreEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDmgRestoreListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDmgRestoreListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
// Only additions trigger this system, so removing the component produces no call here.
return context.CreateCollector(BattleMatcher.BattleActiveSkillDmgRestore.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillDmgRestore;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillDmgRestore;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDmgRestoreListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyDmgRestore(e,c.OwnerEID,c.EffectID,c.Value,c.Duration,c.EffPrefab);
};
};
};
}
}
