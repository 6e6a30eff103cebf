/*
 * Broadcasts the StartGameOperaState component of start entities to every registered listener,
 * passing the entity and its CurrHash. Filter checks the triggered entities again, and they are
 * then delivered to all listeners held on the entities of the listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartAnyGameOperaStateEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    /// <summary>
    /// Reused for every triggering entity: GetEntities overwrites it each time with the group's
    /// current listener entities.
    /// </summary>
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartAnyGameOperaStateListener> _listenerBuffer;

    public StartAnyGameOperaStateEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartAnyGameOperaStateListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartAnyGameOperaStateListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartGameOperaState.Added());
    }

    protected override bool Filter(StartEntity entity) {
        // Checked again because the component can be removed after the entity was collected. Such
        // entities are skipped, not reported.
        return entity.hasStartGameOperaState;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            var component = e.startGameOperaState;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startAnyGameOperaStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnStartAnyGameOperaState(e, component.CurrHash);
                }
            }
        }
    }
}
