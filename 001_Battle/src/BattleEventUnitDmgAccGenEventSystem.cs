/*
 * Forwards the DmgAccGen component's Duration to the entity's listeners whenever that component is
 * added, so each listener receives the entity and the duration in one call.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitDmgAccGenEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitDmgAccGenListener> _listenerBuffer;

    public BattleEventUnitDmgAccGenEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitDmgAccGenListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitDmgAccGen.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Uses has rather than is because this component holds data, the Duration value.
        return entity.hasBattleEventUnitDmgAccGen && entity.hasBattleEventUnitDmgAccGenListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.battleEventUnitDmgAccGen;
            _listenerBuffer.Clear();
            // The snapshot keeps iteration stable if a listener adds or removes listeners during
            // its callback.
            _listenerBuffer.AddRange(e.battleEventUnitDmgAccGenListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitDmgAccGen(e, component.Duration);

            }
        }
    }
}
