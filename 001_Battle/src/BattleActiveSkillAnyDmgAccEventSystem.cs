/*
 * Sends every addition of a BattleActiveSkillDmgAcc component on any battle entity to all DmgAcc
 * listeners, whichever entity holds them. Execute walks the changed entities in the outer loop and
 * the listener entities inside it. All listeners therefore hear about one entity before the next
 * entity is reported.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDmgAccEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDmgAccListener> _listenerBuffer;
 public BattleActiveSkillAnyDmgAccEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDmgAccListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDmgAccListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillDmgAcc.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 // Drops entities that lost the component after being collected, so Execute only receives entities
 // that still held it when the batch was filtered.
 return entity.hasBattleActiveSkillDmgAcc;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillDmgAcc;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDmgAccListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyDmgAcc(e,c.OwnerEID,c.EffectID,c.Value,c.Duration,c.EffPrefab);
};
};
};
}
}
