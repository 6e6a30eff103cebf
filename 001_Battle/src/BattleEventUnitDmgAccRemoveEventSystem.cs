/*
 * Reacts to the DmgAccRemove flag being added to an entity by calling
 * OnBattleEventUnitDmgAccRemove on each of that entity's listeners, with no argument beyond the
 * entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitDmgAccRemoveEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitDmgAccRemoveListener> _listenerBuffer;

    public BattleEventUnitDmgAccRemoveEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitDmgAccRemoveListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitDmgAccRemove.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Collected entities whose flag or listener component has since been removed fail here and
        // get no call.
        return entity.isBattleEventUnitDmgAccRemove && entity.hasBattleEventUnitDmgAccRemoveListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Listeners are copied first so callbacks may alter the original list while this loop
            // runs.
            _listenerBuffer.AddRange(e.battleEventUnitDmgAccRemoveListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitDmgAccRemove(e);

            }
        }
    }
}
