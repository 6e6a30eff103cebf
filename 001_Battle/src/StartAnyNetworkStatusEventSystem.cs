/*
 * Reports network status to every registered listener whenever a start entity gains the
 * StartNetworkStatus component. After Filter confirms that the component is still present, the
 * entity is passed, with its Networking and NetworkBusy values, to all listeners held on entities
 * of the StartAnyNetworkStatusListener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartAnyNetworkStatusEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartAnyNetworkStatusListener> _listenerBuffer;

    public StartAnyNetworkStatusEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartAnyNetworkStatusListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartAnyNetworkStatusListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartNetworkStatus.Added());
    }

    protected override bool Filter(StartEntity entity) {
        return entity.hasStartNetworkStatus;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            // Read once per triggering entity, outside the listener loops, so every listener
            // entity is given the same pair of values.
            var component = e.startNetworkStatus;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startAnyNetworkStatusListener.value);
                foreach (var listener in _listenerBuffer) {
                    // An empty listener group or empty lists simply produce no calls; nothing
                    // fails.
                    listener.OnStartAnyNetworkStatus(e, component.Networking, component.NetworkBusy);
                }
            }
        }
    }
}
