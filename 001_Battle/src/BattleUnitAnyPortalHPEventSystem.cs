using Entitas;
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Sends every addition of a BattleUnitPortalHP component, with its Value, to all listeners held by
/// entities in the BattleUnitAnyPortalHPListener group, whichever entity raised it. Additions are
/// gathered by the collector, rechecked in Filter and dispatched in Execute. With no listener
/// entities the group is empty and the events cause no calls.
/// </summary>
public sealed class BattleUnitAnyPortalHPEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IBattleUnitAnyPortalHPListener> _listenerBuffer;

    /// <summary>
    /// The group is fetched once and kept in step by the context, so entities that later gain or
    /// lose the listener component are picked up without rebuilding it.
    /// </summary>
    public BattleUnitAnyPortalHPEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleUnitAnyPortalHPListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IBattleUnitAnyPortalHPListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitPortalHP.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitPortalHP;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitPortalHP;
            foreach (var e in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.battleUnitAnyPortalHPListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleUnitAnyPortalHP(entity, evtComponent.Value);
                }
            }
        }
    }
}
