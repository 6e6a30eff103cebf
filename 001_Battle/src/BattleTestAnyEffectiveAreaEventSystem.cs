/*
 * Broadcasts each newly added BattleTestEffectiveArea component, with its Pos, Radius and YRadius,
 * to the listeners of every entity in the BattleTestAnyEffectiveAreaListener group. The collector
 * records additions between runs, and Filter keeps only entities that still hold the component.
 * Execute loops over event entities in the outer loop and listener entities in the inner loop.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleTestAnyEffectiveAreaEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IBattleTestAnyEffectiveAreaListener> _listenerBuffer;

    public BattleTestAnyEffectiveAreaEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleTestAnyEffectiveAreaListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IBattleTestAnyEffectiveAreaListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleTestEffectiveArea.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleTestEffectiveArea;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            // Read once per event entity and reused for every listener entity below, so all
            // listeners get the same Pos and radii.
            var evtComponent = entity.battleTestEffectiveArea;
            foreach (var e in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.battleTestAnyEffectiveAreaListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleTestAnyEffectiveArea(entity, evtComponent.Pos, evtComponent.Radius, evtComponent.YRadius);
                }
            }
        }
    }
}
