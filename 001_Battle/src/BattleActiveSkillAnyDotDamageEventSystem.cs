/*
 * Pushes each newly added BattleActiveSkillDotDamage component on any battle entity to all
 * DotDamage listeners. Each call passes the changed entity followed by seventeen component fields
 * in a fixed order. Listener entities come from the group built in the constructor.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyDotDamageEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyDotDamageListener> _listenerBuffer;
 public BattleActiveSkillAnyDotDamageEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyDotDamageListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyDotDamageListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillDotDamage.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillDotDamage;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
var c=e.battleActiveSkillDotDamage;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyDotDamageListener.value);
 foreach (var i in _listenerBuffer)
{
 // The arguments are positional, so adding or reordering a component field also means changing
 // this call and the listener interface method to match.
 i.OnBattleActiveSkillAnyDotDamage(e,c.OwnerEID,c.EffectID,c.EffectType,c.Duration,c.DotValue,c.ADRate,c.APRate,c.ADIgnoreDef,c.APIgnoreDef,c.ADPene,c.APPene,c.ADAmp,c.APAmp,c.EffPrefab,c.AttackerUnitTeam,c.AttackerUnitID,c.IsHPBaseDot);
};
};
};
}
}
