/*
 * Forwards hit-effect data to an entity's listeners: when the HitEffect component is added, each
 * listener gets the entity plus its IsCritical, HitEffectType and HitEffectPrefabID fields.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitHitEffectEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitHitEffectListener> _listenerBuffer;

    public BattleEventUnitHitEffectEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitHitEffectListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitHitEffect.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleEventUnitHitEffect && entity.hasBattleEventUnitHitEffectListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // Read once per entity; all listeners for that entity receive the fields of this one
            // component reference.
            var component = e.battleEventUnitHitEffect;
            _listenerBuffer.Clear();
            // A copy is iterated so callbacks that add or remove listeners leave this loop intact.
            _listenerBuffer.AddRange(e.battleEventUnitHitEffectListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitHitEffect(e, component.IsCritical, component.HitEffectType, component.HitEffectPrefabID);

            }
        }
    }
}
