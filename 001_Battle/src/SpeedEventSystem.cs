/*
 * Calls the speed listeners stored on a battle entity whenever that same entity gains a Speed
 * component. Filter keeps only entities that still have Speed and also carry a SpeedListener, and
 * each listener receives the entity and its speed Value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class SpeedEventSystem : ReactiveSystem<BattleEntity> {

    readonly List<ISpeedListener> _listenerBuffer;

    public SpeedEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<ISpeedListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.Speed.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasSpeed && entity.hasSpeedListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.speed;
            _listenerBuffer.Clear();
            // The copy keeps the loop valid if a callback adds or removes speed listeners.
            _listenerBuffer.AddRange(e.speedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnSpeed(e, component.Value);
            }
        }
    }
}
