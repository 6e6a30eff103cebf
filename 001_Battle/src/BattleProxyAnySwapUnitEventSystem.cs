/*
 * Broadcasts each addition of a BattleProxySwapUnit component to every listener registered on any
 * entity's BattleProxyAnySwapUnitListener component, passing the team and the retreating and
 * joining unit ids. The collector gathers entities whose component was added since the last run,
 * and Filter drops those that lost it in the meantime. Execute then sends each event to all
 * listener entities.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleProxyAnySwapUnitEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IBattleProxyAnySwapUnitListener> _listenerBuffer;

    public BattleProxyAnySwapUnitEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleProxyAnySwapUnitListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IBattleProxyAnySwapUnitListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleProxySwapUnit.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleProxySwapUnit;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleProxySwapUnit;
            // Refills _entityBuffer with the group's current members for each event entity. With 2
            // event entities and 3 listener entities, the body below runs 6 times.
            foreach (var e in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.battleProxyAnySwapUnitListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleProxyAnySwapUnit(entity, evtComponent.Team, evtComponent.RetreatWorldUnitEid, evtComponent.JoinWorldUnitEid);
                }
            }
        }
    }
}
