/*
 * Notifies listeners on an entity that it has been flagged as grabbed: the collector watches for
 * the flag's addition and Execute calls OnBattleEventUnitGrabbed per listener.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitGrabbedEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitGrabbedListener> _listenerBuffer;

    public BattleEventUnitGrabbedEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitGrabbedListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitGrabbed.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Both components are required; if either is missing, no notification is sent.
        return entity.isBattleEventUnitGrabbed && entity.hasBattleEventUnitGrabbedListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Buffer refilled per entity so the loop runs over a fixed copy of the listeners.
            _listenerBuffer.AddRange(e.battleEventUnitGrabbedListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitGrabbed(e);

            }
        }
    }
}
