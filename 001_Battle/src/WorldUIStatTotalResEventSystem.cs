/*
 * Notifies the listeners attached to an entity whenever its WorldUIStatTotalRes component is
 * added, passing the entity and the component's Value. GetTrigger collects the changed entities.
 * Filter drops any entity that lacks the component or a listener list. Execute then calls each
 * remaining entity's own listeners.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUIStatTotalResEventSystem : ReactiveSystem<WorldEntity> {

    /// <summary>
    /// One buffer serves every entity and every run, and it is cleared before each fill.
    /// </summary>
    readonly List<IWorldUIStatTotalResListener> _listenerBuffer;

    public WorldUIStatTotalResEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUIStatTotalResListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatTotalRes.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUIStatTotalRes && entity.hasWorldUIStatTotalResListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatTotalRes;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldUIStatTotalResListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatTotalRes(e, component.Value);
            }
        }
    }
}
