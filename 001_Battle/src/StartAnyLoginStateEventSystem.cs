/*
 * Sends login state changes to every registered listener whenever a start entity gains the
 * StartLoginState component. Each triggering entity that still holds the component is passed, with
 * its Value and LoginRes, to all listeners on every entity of the listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartAnyLoginStateEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartAnyLoginStateListener> _listenerBuffer;

    public StartAnyLoginStateEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartAnyLoginStateListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartAnyLoginStateListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartLoginState.Added());
    }

    protected override bool Filter(StartEntity entity) {
        return entity.hasStartLoginState;
    }

    protected override void Execute(List<StartEntity> entities) {
        // Every listener is told about one triggering entity before any listener hears about the
        // next.
        foreach (var e in entities) {
            var component = e.startLoginState;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startAnyLoginStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Value and LoginRes come from the same component read, so a listener always
                    // gets a matching pair.
                    listener.OnStartAnyLoginState(e, component.Value, component.LoginRes);
                }
            }
        }
    }
}
