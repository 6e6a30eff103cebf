/*
 * Passes the fear flag's addition on to the entity's own listeners, calling OnBattleEventUnitFear
 * with the entity for each of them.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitFearEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitFearListener> _listenerBuffer;

    public BattleEventUnitFearEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitFearListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitFear.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Rechecked at execute time, since the flag may have been removed after the entity was
        // collected.
        return entity.isBattleEventUnitFear && entity.hasBattleEventUnitFearListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // The reused buffer holds a copy so listener callbacks can edit the stored list
            // mid-loop.
            _listenerBuffer.AddRange(e.battleEventUnitFearListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitFear(e);

            }
        }
    }
}
