/*
 * When the ImmuneCC component is added, every listener on that entity is called with the entity
 * and the component's CCType value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitImmuneCCEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitImmuneCCListener> _listenerBuffer;

    public BattleEventUnitImmuneCCEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitImmuneCCListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitImmuneCC.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // This component carries data, hence has instead of is; entities missing it or the
        // listener component by now are skipped.
        return entity.hasBattleEventUnitImmuneCC && entity.hasBattleEventUnitImmuneCCListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.battleEventUnitImmuneCC;
            _listenerBuffer.Clear();
            // Snapshot into the reused buffer so listener changes made in callbacks do not disturb
            // iteration.
            _listenerBuffer.AddRange(e.battleEventUnitImmuneCCListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitImmuneCC(e, component.CCType);

            }
        }
    }
}
