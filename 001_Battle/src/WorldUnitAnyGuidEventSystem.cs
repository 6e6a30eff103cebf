/*
 * Sends the Value of each added WorldUnitGuid to every listener on every entity of the
 * WorldUnitAnyGuidListener group. The group is fetched once in the constructor and stays live. The
 * two lists are scratch buffers that are refilled on each pass. Filter re-checks only the guid
 * component, since the listeners live on other entities.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitAnyGuidEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUnitAnyGuidListener> _listenerBuffer;

    public WorldUnitAnyGuidEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUnitAnyGuidListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUnitAnyGuidListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGuid.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitGuid;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGuid;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The list is copied so that a callback which edits this listener list leaves the
                // current loop intact.
                _listenerBuffer.AddRange(listenerEntity.worldUnitAnyGuidListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUnitAnyGuid(e, component.Value);
                }
            }
        }
    }
}
