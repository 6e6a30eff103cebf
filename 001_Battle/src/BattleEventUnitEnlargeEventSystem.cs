/*
 * Raises OnBattleEventUnitEnlarge on every listener attached to an entity each time the enlarge
 * flag is added to it, passing only the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitEnlargeEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitEnlargeListener> _listenerBuffer;

    public BattleEventUnitEnlargeEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitEnlargeListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitEnlarge.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Without the listener component there is nobody to notify, so such entities are filtered
        // out.
        return entity.isBattleEventUnitEnlarge && entity.hasBattleEventUnitEnlargeListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Copying avoids modifying the collection being enumerated if a callback registers or
            // removes listeners.
            _listenerBuffer.AddRange(e.battleEventUnitEnlargeListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitEnlarge(e);

            }
        }
    }
}
