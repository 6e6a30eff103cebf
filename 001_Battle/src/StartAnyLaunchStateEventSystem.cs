/*
 * Passes the launch state of start entities to every registered listener whenever the
 * StartLaunchState component is added. Each collected entity that still holds the component is
 * sent, with its Value, to all listeners on the entities of the StartAnyLaunchStateListener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartAnyLaunchStateEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    /// <summary>
    /// Holds the listener lists of one listener entity at a time, cleared and refilled before each
    /// round of calls.
    /// </summary>
    readonly List<IStartAnyLaunchStateListener> _listenerBuffer;

    public StartAnyLaunchStateEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartAnyLaunchStateListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartAnyLaunchStateListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartLaunchState.Added());
    }

    protected override bool Filter(StartEntity entity) {
        return entity.hasStartLaunchState;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            var component = e.startLaunchState;
            // Taking the listener entities again for each triggering entity means that a listener
            // registered during an earlier callback also hears about later entities in the same
            // run.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startAnyLaunchStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnStartAnyLaunchState(e, component.Value);
                }
            }
        }
    }
}
