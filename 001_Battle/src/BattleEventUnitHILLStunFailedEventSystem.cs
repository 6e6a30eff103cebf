/*
 * Handles the HILLStunFailed flag separately from HILLStun: adding it to an entity triggers a call
 * to OnBattleEventUnitHILLStunFailed on each listener that entity holds.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitHILLStunFailedEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitHILLStunFailedListener> _listenerBuffer;

    public BattleEventUnitHILLStunFailedEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitHILLStunFailedListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitHILLStunFailed.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Checked again at execute time; a missing flag or listener component drops the entity.
        return entity.isBattleEventUnitHILLStunFailed && entity.hasBattleEventUnitHILLStunFailedListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // The buffer is cleared first because it still holds the previous entity's listeners.
            _listenerBuffer.AddRange(e.battleEventUnitHILLStunFailedListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitHILLStunFailed(e);

            }
        }
    }
}
