/*
 * Raises the ward-placed event to an entity's own listeners. When a
 * BattleUnitMORIHWAEventWardPlaced component is added, each listener in the entity's
 * BattleUnitMORIHWAEventWardPlacedListener component receives the entity and the WardDuration.
 * Entities that lack the listener component, or that lost the event component before this run, are
 * dropped by Filter.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitMORIHWAEventWardPlacedEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitMORIHWAEventWardPlacedListener> _listenerBuffer;

    public BattleUnitMORIHWAEventWardPlacedEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitMORIHWAEventWardPlacedListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitMORIHWAEventWardPlaced.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitMORIHWAEventWardPlaced && entity.hasBattleUnitMORIHWAEventWardPlacedListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitMORIHWAEventWardPlaced;
            _listenerBuffer.Clear();
            // Each entity's listeners are called in the order held by its listener component,
            // after the buffer is cleared of the previous entity's listeners.
            _listenerBuffer.AddRange(entity.battleUnitMORIHWAEventWardPlacedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitMORIHWAEventWardPlaced(entity, evtComponent.WardDuration);
            }
        }
    }
}
