/*
 * Broadcasts each addition of a BattleUnitPassiveEffectActiveType component to every listener held
 * by any entity in the BattleUnitPassiveEffectAnyActiveTypeListener group, passing the EffectID,
 * Duration and EffectPrefab. Listeners receive events from all units, not just their own, so any
 * filtering by source entity is left to the listener. Execute walks event entities in the outer
 * loop and listener entities in the inner loop, refreshing both buffers as it goes.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitPassiveEffectAnyActiveTypeEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IBattleUnitPassiveEffectAnyActiveTypeListener> _listenerBuffer;

    public BattleUnitPassiveEffectAnyActiveTypeEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleUnitPassiveEffectAnyActiveTypeListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IBattleUnitPassiveEffectAnyActiveTypeListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitPassiveEffectActiveType.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitPassiveEffectActiveType;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitPassiveEffectActiveType;
            // With 3 units gaining the component and 2 listener entities, the body below runs 6
            // times.
            foreach (var e in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.battleUnitPassiveEffectAnyActiveTypeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleUnitPassiveEffectAnyActiveType(entity, evtComponent.EffectID, evtComponent.Duration, evtComponent.EffectPrefab);
                }
            }
        }
    }
}
