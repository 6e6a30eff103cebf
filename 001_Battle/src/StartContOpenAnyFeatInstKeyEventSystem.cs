/*
 * Notifies every registered listener when a start entity gains the StartContOpenFeatInstKey
 * component. The entity is passed with the component's FeatInstKey, Feature and InstID to each
 * listener on each entity of the StartContOpenAnyFeatInstKeyListener group. Entities that lose the
 * component before the system runs are skipped.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartContOpenAnyFeatInstKeyEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    /// <summary>
    /// Receives a copy of the listener group for each triggering entity, so changes to the group
    /// during callbacks take effect only on the next copy.
    /// </summary>
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartContOpenAnyFeatInstKeyListener> _listenerBuffer;

    public StartContOpenAnyFeatInstKeyEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartContOpenAnyFeatInstKeyListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartContOpenAnyFeatInstKeyListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartContOpenFeatInstKey.Added());
    }

    protected override bool Filter(StartEntity entity) {
        return entity.hasStartContOpenFeatInstKey;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            var component = e.startContOpenFeatInstKey;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startContOpenAnyFeatInstKeyListener.value);
                foreach (var listener in _listenerBuffer) {
                    // All three values are taken from the same component instance for every
                    // listener of this triggering entity.
                    listener.OnStartContOpenAnyFeatInstKey(e, component.FeatInstKey, component.Feature, component.InstID);
                }
            }
        }
    }
}
