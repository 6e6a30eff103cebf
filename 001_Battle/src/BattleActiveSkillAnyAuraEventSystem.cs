/*
 * Forwards each addition of a BattleActiveSkillAura component on any battle entity to all aura
 * listeners. Every changed entity is paired with every listener entity and with every listener in
 * that entity's list. For example, 2 changed entities and 3 listener entities holding one listener
 * each yield 6 calls.
 */
using System.Collections.Generic;
using Entitas;
using Battle.ActiveSkill;
public sealed class BattleActiveSkillAnyAuraEventSystem : ReactiveSystem<BattleEntity>
{
 private readonly IGroup<BattleEntity> _listeners;
 private readonly List<BattleEntity> _entityBuffer;
 private readonly List<IBattleActiveSkillAnyAuraListener> _listenerBuffer;
 public BattleActiveSkillAnyAuraEventSystem(IContext<BattleEntity> context):base(context)
{
 _listeners=context.GetGroup(BattleMatcher.BattleActiveSkillAnyAuraListener);
 _entityBuffer=new List<BattleEntity>();
 _listenerBuffer=new List<IBattleActiveSkillAnyAuraListener>();
}
 protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
{
return context.CreateCollector(BattleMatcher.BattleActiveSkillAura.Added());
}
 protected override bool Filter(BattleEntity entity)
{
 return entity.hasBattleActiveSkillAura;
}
 protected override void Execute(List<BattleEntity> entities)
{
 foreach (var e in entities)
{
// The component is read when Execute runs, so listeners get the values it holds then, not the ones
// it had when it was added.
var c=e.battleActiveSkillAura;
 foreach (var listener in _listeners.GetEntities(_entityBuffer))
{
_listenerBuffer.Clear();
_listenerBuffer.AddRange(listener.battleActiveSkillAnyAuraListener.value);
 foreach (var i in _listenerBuffer)
{
 i.OnBattleActiveSkillAnyAura(e,c.OwnerEID,c.Type,c.Duration,c.Radius,c.EffectSetID);
};
};
};
}
}
