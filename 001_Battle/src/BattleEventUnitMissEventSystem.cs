/*
 * Signals a miss to listeners: adding the miss flag to an entity leads to OnBattleEventUnitMiss
 * being invoked on each listener that entity carries.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitMissEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitMissListener> _listenerBuffer;

    public BattleEventUnitMissEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitMissListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitMiss.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Filters out entities whose flag or listener component is gone when Execute runs.
        return entity.isBattleEventUnitMiss && entity.hasBattleEventUnitMissListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Copy first, because the stored listener collection may change inside a callback.
            _listenerBuffer.AddRange(e.battleEventUnitMissListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitMiss(e);

            }
        }
    }
}
