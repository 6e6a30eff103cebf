/*
 * Tells every AccumHP listener, on whichever entity it is registered, that some battle entity
 * gained a BattleActiveSkillAccumHP component. Entities collected on that addition pass Filter
 * only if they still hold the component. Execute then calls each listener of each listener entity
 * with the changed entity and its Value.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyAccumHPEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyAccumHPListener> _listenerBuffer;
 public BattleActiveSkillAnyAccumHPEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyAccumHPListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyAccumHPListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillAccumHP.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillAccumHP;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillAccumHP;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
// The listeners are copied first, so a callback that adds to or removes from the source list does
// not invalidate this loop.
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyAccumHPListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyAccumHP(e,c.Value);
};
};
};
}
}
