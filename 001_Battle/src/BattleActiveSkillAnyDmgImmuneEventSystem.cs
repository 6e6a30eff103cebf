/*
 * Relays each newly added BattleActiveSkillDmgImmune component on any battle entity to every
 * DmgImmune listener, passing the entity with OwnerEID, ImmuneStat, Duration and EffPrefab.
 * Listener entities are found through a group matched on the listener component, which is fetched
 * once in the constructor.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDmgImmuneEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDmgImmuneListener> _listenerBuffer;
 public BattleActiveSkillAnyDmgImmuneEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDmgImmuneListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDmgImmuneListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillDmgImmune.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillDmgImmune;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillDmgImmune;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDmgImmuneListener.value);
 // A listener entity whose list is empty adds no calls, and a listener that appears twice in a
 // list is called twice.
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyDmgImmune(e,c.OwnerEID,c.ImmuneStat,c.Duration,c.EffPrefab);
};
};
};
}
}
