/*
 * When the DmgRestoreGen component is added to an entity, each listener on that entity gets
 * OnBattleEventUnitDmgRestoreGen with the entity and the component's Duration.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitDmgRestoreGenEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitDmgRestoreGenListener> _listenerBuffer;

    public BattleEventUnitDmgRestoreGenEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitDmgRestoreGenListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitDmgRestoreGen.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleEventUnitDmgRestoreGen && entity.hasBattleEventUnitDmgRestoreGenListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // The component is fetched once per entity, and all of its listeners read Duration
            // from this same reference.
            var component = e.battleEventUnitDmgRestoreGen;
            _listenerBuffer.Clear();
            // Cleared then refilled so one list is reused instead of allocating a new one per
            // entity.
            _listenerBuffer.AddRange(e.battleEventUnitDmgRestoreGenListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitDmgRestoreGen(e, component.Duration);

            }
        }
    }
}
