/*
 * Calls OnBattleEventUnitProtectorHit on each of an entity's listeners after the ProtectorHit flag
 * is added to it; only the entity is passed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitProtectorHitEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitProtectorHitListener> _listenerBuffer;

    public BattleEventUnitProtectorHitEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitProtectorHitListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitProtectorHit.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Rechecks both the flag and the listener component, since either may be removed after
        // collection.
        return entity.isBattleEventUnitProtectorHit && entity.hasBattleEventUnitProtectorHitListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // The buffer is reused across entities, so it is cleared before each copy of
            // listeners.
            _listenerBuffer.AddRange(e.battleEventUnitProtectorHitListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitProtectorHit(e);

            }
        }
    }
}
