/*
 * Reacts to the PersevereRemove flag being added, then calls OnBattleEventUnitPersevereRemove with
 * the entity on each listener stored on it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitPersevereRemoveEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitPersevereRemoveListener> _listenerBuffer;

    public BattleEventUnitPersevereRemoveEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitPersevereRemoveListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitPersevereRemove.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Entities reach the listener loop only if the flag and the listener component are both
        // still there.
        return entity.isBattleEventUnitPersevereRemove && entity.hasBattleEventUnitPersevereRemoveListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Shared buffer: cleared, then filled with this entity's listeners, so callbacks can
            // edit the original list during the loop.
            _listenerBuffer.AddRange(e.battleEventUnitPersevereRemoveListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitPersevereRemove(e);

            }
        }
    }
}
