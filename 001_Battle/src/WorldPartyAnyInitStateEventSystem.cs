/*
 * Broadcasts the Value of WorldPartyInitState from any world entity that gains it to all listeners
 * on every entity in the any-init-state listener group. Each Execute handles the batch of entities
 * collected since the last run, after Filter removes those that lost the component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldPartyAnyInitStateEventSystem : ReactiveSystem<WorldEntity> {
    public WorldPartyAnyInitStateEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldPartyAnyInitStateListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldPartyAnyInitStateListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldPartyAnyInitStateListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldPartyInitState.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldPartyInitState;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldPartyInitState;
            // The group is re-read into the buffer for every changed entity, so a listener entity
            // added by an earlier callback is visited for the later entities of the batch.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldPartyAnyInitStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldPartyAnyInitState(e, component.Value);
                }
            }
        }
    }
}
