/// <summary>
/// Pushes each added WorldHeroGrowthExp component out to all listeners held by entities in the
/// WorldHeroGrowthAnyExpListener group. For every changed entity, Execute visits the listener
/// entities in group order and hands each of their listeners the changed entity and the experience
/// Value.
/// </summary>
public sealed class WorldHeroGrowthAnyExpEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroGrowthAnyExpListener> _listenerBuffer;

    public WorldHeroGrowthAnyExpEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        // The group is built once and kept current by Entitas, so the set of listener entities can
        // change between runs without rebuilding this system.
        _listeners = context.GetGroup(WorldMatcher.WorldHeroGrowthAnyExpListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroGrowthAnyExpListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroGrowthExp));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroGrowthExp;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroGrowthExp;
            // The changed entity's own listeners are called only if it is also in this group. It
            // gets no special treatment.
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroGrowthAnyExpListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroGrowthAnyExp(e, component.Value);
                }
            }
        }
    }
}
