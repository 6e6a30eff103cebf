/*
 * Broadcasts the Hash and Obj of the StartContOpenHashObj component to every registered listener
 * whenever a start entity gains that component. Each triggering entity that still holds the
 * component is passed, with both values, to all listeners on every entity of the listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartContOpenAnyHashObjEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartContOpenAnyHashObjListener> _listenerBuffer;

    public StartContOpenAnyHashObjEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartContOpenAnyHashObjListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartContOpenAnyHashObjListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartContOpenHashObj.Added());
    }

    protected override bool Filter(StartEntity entity) {
        // Checked again at run time because the collector keeps entities that may since have lost
        // the component.
        return entity.hasStartContOpenHashObj;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            var component = e.startContOpenHashObj;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The copy isolates this loop from listeners that remove themselves or others
                // while being called.
                _listenerBuffer.AddRange(listenerEntity.startContOpenAnyHashObjListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnStartContOpenAnyHashObj(e, component.Hash, component.Obj);
                }
            }
        }
    }
}
