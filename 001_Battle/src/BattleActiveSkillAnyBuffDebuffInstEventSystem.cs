/*
 * Reports each newly added BattleActiveSkillBuffDebuffInst component to all listeners registered
 * for that event on any entity. The Added collector supplies the entities, and Filter keeps only
 * those that still hold the component. Execute fans each one out to every listener, passing the
 * entity and eight component fields.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyBuffDebuffInstEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyBuffDebuffInstListener> _listenerBuffer;
 public BattleActiveSkillAnyBuffDebuffInstEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyBuffDebuffInstListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyBuffDebuffInstListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillBuffDebuffInst.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillBuffDebuffInst;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillBuffDebuffInst;
 // The listener group is re-read into the shared entity buffer once per changed entity, not once
 // per Execute call. With no listener entities, the inner loops do nothing.
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyBuffDebuffInstListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyBuffDebuffInst(e,c.OwnerEID,c.EffectID,c.BuffType,c.statTypeEnum,c.statApplyTypeEnum,c.Duration,c.Value,c.EffPrefab);
};
};
};
}
}
