/*
 * Dispatches the DmgRestoreRemove flag to listeners: entities are gathered when the flag is added,
 * rechecked in Filter, then every listener they hold is called with the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitDmgRestoreRemoveEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitDmgRestoreRemoveListener> _listenerBuffer;

    public BattleEventUnitDmgRestoreRemoveEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitDmgRestoreRemoveListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitDmgRestoreRemove.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // The flag component is checked with is; the listener component holds data, so it is
        // checked with has.
        return entity.isBattleEventUnitDmgRestoreRemove && entity.hasBattleEventUnitDmgRestoreRemoveListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Iterating a copy keeps the loop valid even if a listener unsubscribes itself during
            // the call.
            _listenerBuffer.AddRange(e.battleEventUnitDmgRestoreRemoveListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitDmgRestoreRemove(e);

            }
        }
    }
}
