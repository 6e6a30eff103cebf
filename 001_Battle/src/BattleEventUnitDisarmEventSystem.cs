/*
 * Calls OnBattleEventUnitDisarm with the entity on each listener the entity holds, once the disarm
 * flag is added; the collector reacts to that addition.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitDisarmEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitDisarmListener> _listenerBuffer;

    public BattleEventUnitDisarmEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitDisarmListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitDisarm.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Both the flag and the listener component must still be present when Execute runs.
        return entity.isBattleEventUnitDisarm && entity.hasBattleEventUnitDisarmListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // One buffer serves all entities and frames, so it is cleared before each snapshot of
            // listeners.
            _listenerBuffer.AddRange(e.battleEventUnitDisarmListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitDisarm(e);

            }
        }
    }
}
