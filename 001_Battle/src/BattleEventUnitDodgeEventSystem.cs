/*
 * Tells an entity's listeners about a dodge: adding the dodge flag queues the entity, and Execute
 * invokes OnBattleEventUnitDodge on each registered listener.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitDodgeEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitDodgeListener> _listenerBuffer;

    public BattleEventUnitDodgeEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitDodgeListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitDodge.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Skips entities where the flag or listeners vanished between collection and execution.
        return entity.isBattleEventUnitDodge && entity.hasBattleEventUnitDodgeListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Snapshot of the listener list; the buffer is shared across entities and cleared
            // before each copy.
            _listenerBuffer.AddRange(e.battleEventUnitDodgeListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitDodge(e);

            }
        }
    }
}
