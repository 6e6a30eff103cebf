/*
 * Delivers the HILLStun flag to listeners: when the flag is added, each listener stored on that
 * entity receives OnBattleEventUnitHILLStun with the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitHILLStunEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitHILLStunListener> _listenerBuffer;

    public BattleEventUnitHILLStunEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitHILLStunListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitHILLStun.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Entities collected but no longer carrying the flag or a listener component are dropped
        // here.
        return entity.isBattleEventUnitHILLStun && entity.hasBattleEventUnitHILLStunListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _listenerBuffer.Clear();
            // Iterates a copy, so changes a listener makes to the entity's listener list do not
            // affect which listeners this loop calls.
            _listenerBuffer.AddRange(e.battleEventUnitHILLStunListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitHILLStun(e);

            }
        }
    }
}
