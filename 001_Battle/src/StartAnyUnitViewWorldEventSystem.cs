/*
 * Hands the unit view data of start entities to every registered listener whenever the
 * StartUnitViewWorld component is added. Each triggering entity that still has the component is
 * passed to all listeners on every listener entity, together with its GDUnit, BodyContScale,
 * Grayscale and ForBoss.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StartAnyUnitViewWorldEventSystem : ReactiveSystem<StartEntity> {

    readonly IGroup<StartEntity> _listeners;
    readonly List<StartEntity> _entityBuffer;
    readonly List<IStartAnyUnitViewWorldListener> _listenerBuffer;

    public StartAnyUnitViewWorldEventSystem(IContext<StartEntity> context) : base(context) {
        _listeners = context.GetGroup(StartMatcher.StartAnyUnitViewWorldListener);
        _entityBuffer = new List<StartEntity>();
        _listenerBuffer = new List<IStartAnyUnitViewWorldListener>();
    }

    protected override ICollector<StartEntity> GetTrigger(IContext<StartEntity> context) {
        return context.CreateCollector(StartMatcher.StartUnitViewWorld.Added());
    }

    /// <summary>
    /// Collected entities that no longer carry the component by the time the system runs are
    /// dropped here, so the read below cannot miss it.
    /// </summary>
    protected override bool Filter(StartEntity entity) {
        return entity.hasStartUnitViewWorld;
    }

    protected override void Execute(List<StartEntity> entities) {
        foreach (var e in entities) {
            var component = e.startUnitViewWorld;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.startAnyUnitViewWorldListener.value);
                foreach (var listener in _listenerBuffer) {
                    // All four values come from the single component read above, so each callback
                    // for an entity sees one consistent set.
                    listener.OnStartAnyUnitViewWorld(e, component.GDUnit, component.BodyContScale, component.Grayscale, component.ForBoss);
                }
            }
        }
    }
}
