/*
 * Notifies every registered listener when a start entity gains the StartAccConnect component,
 * passing the entity with its connType and connID. Listeners live on separate entities in the
 * StartAnyAccConnectListener group. For each triggering entity that still has the component, every
 * listener on every listener entity is called.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartAnyAccConnectEventSystem : ReactiveSystem<StartEntity> {

    /// <summary>
    /// This group holds the listener entities. Its membership follows listener components as they
    /// are added and removed, and Execute copies it into _entityBuffer before use.
    /// </summary>
    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartAnyAccConnectListener> _listenerBuffer;

    public StartAnyAccConnectEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartAnyAccConnectListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartAnyAccConnectListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartAccConnect.Added());
    }

    protected override bool Filter(StartEntity entity) {
        return entity.hasStartAccConnect;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            var component = e.startAccConnect;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startAnyAccConnectListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnStartAnyAccConnect(e, component.connType, component.connID);
                }
            }
        }
    }
}
