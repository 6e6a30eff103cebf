/*
 * Forwards each addition of a BattleActiveSkillDotRemoveBuff component on any battle entity to all
 * DotRemoveBuff listeners, whatever entity they sit on, with OwnerEID, EffectID, Duration and
 * EffPrefab. If there are no listener entities, no calls are made and the collected entities still
 * pass through Execute.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDotRemoveBuffEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDotRemoveBuffListener> _listenerBuffer;
 public BattleActiveSkillAnyDotRemoveBuffEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDotRemoveBuffListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDotRemoveBuffListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillDotRemoveBuff.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillDotRemoveBuff;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillDotRemoveBuff;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
// Copying the list keeps a listener that unsubscribes itself during its callback from shifting the
// list under this loop.
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDotRemoveBuffListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyDotRemoveBuff(e,c.OwnerEID,c.EffectID,c.Duration,c.EffPrefab);
};
};
};
}
}
