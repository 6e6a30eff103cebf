/// <summary>
/// Sends each added WorldHeroStateBoolValue component to all listeners held by the entities in the
/// WorldHeroAnyStateBoolValueListener group. Entitas collects the changed entities, and Execute
/// loops over them, then over the listener entities, calling each listener with the changed entity
/// and the bool Value.
/// </summary>
public sealed class WorldHeroAnyStateBoolValueEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroAnyStateBoolValueListener> _listenerBuffer;

    public WorldHeroAnyStateBoolValueEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroAnyStateBoolValueListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroAnyStateBoolValueListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroStateBoolValue));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroStateBoolValue;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroStateBoolValue;
            // GetEntities clears the shared _entityBuffer and refills it with the group's current
            // members for each changed entity. A listener entity created by a callback is
            // therefore reached for the next changed entity in the same batch.
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroAnyStateBoolValueListener.value);
                // For example, with two changed entities and three listener entities holding two
                // listeners each, this call runs 2 × 3 × 2 = 12 times.
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroAnyStateBoolValue(e, component.Value);
                }
            }
        }
    }
}
