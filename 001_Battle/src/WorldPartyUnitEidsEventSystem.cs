/*
 * Hands the Value of WorldPartyUnitEids to the listeners kept on that same entity each time the
 * component is added there. Entities lacking a listener component are filtered out, so nothing
 * outside the changed entity is told.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldPartyUnitEidsEventSystem : ReactiveSystem<WorldEntity> {
    public WorldPartyUnitEidsEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldPartyUnitEidsListener>();
    }

    readonly List<IWorldPartyUnitEidsListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldPartyUnitEids.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldPartyUnitEids && entity.hasWorldPartyUnitEidsListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               // Read once so every listener of this entity sees the same component reference.
               var component = e.worldPartyUnitEids;
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.worldPartyUnitEidsListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldPartyUnitEids(e, component.Value);
                }
            }
    }
}
