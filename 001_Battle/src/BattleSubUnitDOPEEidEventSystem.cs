/*
 * Calls the listeners stored on an entity itself when that entity gains a BattleSubUnitDOPEEid
 * component, passing its Value. Unlike the broadcasting systems, no listener group is kept. An
 * entity that has the component but no BattleSubUnitDOPEEidListener is dropped by Filter, and no
 * listener is called.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleSubUnitDOPEEidEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleSubUnitDOPEEidListener> _listenerBuffer;

    public BattleSubUnitDOPEEidEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleSubUnitDOPEEidListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleSubUnitDOPEEid.Added());
    }

    /// <summary>
    /// Checked when the system executes, so an entity whose component was removed after being added
    /// since the last run is also excluded.
    /// </summary>
    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleSubUnitDOPEEid && entity.hasBattleSubUnitDOPEEidListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleSubUnitDOPEEid;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleSubUnitDOPEEidListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleSubUnitDOPEEid(entity, evtComponent.Value);
            }
        }
    }
}
