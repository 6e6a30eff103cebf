/*
 * Delivers the timing state of start entities to every registered listener whenever the
 * StartContOpenTimeState component is added. The entity is passed with TimeState, LoopIdx and the
 * four times PreT, StartT, EndT and PostT to every listener on every entity of the
 * StartContOpenAnyTimeStateListener group, once Filter confirms that the component is still there.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartContOpenAnyTimeStateEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartContOpenAnyTimeStateListener> _listenerBuffer;

    public StartContOpenAnyTimeStateEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartContOpenAnyTimeStateListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartContOpenAnyTimeStateListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartContOpenTimeState.Added());
    }

    protected override bool Filter(StartEntity entity) {
        return entity.hasStartContOpenTimeState;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            // One read per triggering entity supplies all six values, so listeners receive them as
            // one set taken from a single component.
            var component = e.startContOpenTimeState;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startContOpenAnyTimeStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners are called in list order, and each receives the same six values
                    // for this triggering entity.
                    listener.OnStartContOpenAnyTimeState(e, component.TimeState, component.LoopIdx, component.PreT, component.StartT, component.EndT, component.PostT);
                }
            }
        }
    }
}
