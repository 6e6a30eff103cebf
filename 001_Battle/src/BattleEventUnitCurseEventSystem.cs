/*
 * Notifies the listeners stored on an entity when its curse flag is added, passing the entity
 * itself; the event carries no other data.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitCurseEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitCurseListener> _listenerBuffer;

    public BattleEventUnitCurseEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitCurseListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitCurse.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Entities that lost the flag or the listener component since being collected are skipped.
        return entity.isBattleEventUnitCurse && entity.hasBattleEventUnitCurseListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Copying into the reused buffer lets a callback change the entity's listener list
            // without breaking this loop.
            _listenerBuffer.AddRange(e.battleEventUnitCurseListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitCurse(e);

            }
        }
    }
}
