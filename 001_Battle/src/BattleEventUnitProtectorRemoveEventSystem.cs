/*
 * Propagates the ProtectorRemove flag: entities collected when it is added are rechecked, and each
 * listener they hold gets OnBattleEventUnitProtectorRemove with the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitProtectorRemoveEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitProtectorRemoveListener> _listenerBuffer;

    public BattleEventUnitProtectorRemoveEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitProtectorRemoveListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitProtectorRemove.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Collected entities lacking the flag or listener component at execute time receive no
        // call.
        return entity.isBattleEventUnitProtectorRemove && entity.hasBattleEventUnitProtectorRemoveListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Snapshotting lets a listener remove itself or others during the callback without
            // breaking the loop.
            _listenerBuffer.AddRange(e.battleEventUnitProtectorRemoveListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitProtectorRemove(e);

            }
        }
    }
}
