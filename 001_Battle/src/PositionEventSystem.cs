/*
 * Calls the position listeners attached to a battle entity itself whenever that entity's Position
 * component is added. There is no listener group. Filter requires both Position and
 * PositionListener, so entities without listeners are skipped, and each listener gets the entity
 * and its position Value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PositionEventSystem : ReactiveSystem<BattleEntity> {

    readonly List<IPositionListener> _listenerBuffer;

    public PositionEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IPositionListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.Position.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasPosition && entity.hasPositionListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.position;
            _listenerBuffer.Clear();
            // The list is copied so that a listener can remove itself during its callback.
            _listenerBuffer.AddRange(e.positionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPosition(e, component.Value);
            }
        }
    }
}
