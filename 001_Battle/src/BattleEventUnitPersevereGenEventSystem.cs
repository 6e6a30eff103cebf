/*
 * Sends the PersevereGen component's Duration to listeners: adding the component queues the
 * entity, and each of its listeners receives OnBattleEventUnitPersevereGen with the entity and
 * that duration.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitPersevereGenEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitPersevereGenListener> _listenerBuffer;

    public BattleEventUnitPersevereGenEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitPersevereGenListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitPersevereGen.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleEventUnitPersevereGen && entity.hasBattleEventUnitPersevereGenListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // Captured before the loop so each listener call reads Duration from the same
            // component reference.
            var component = e.battleEventUnitPersevereGen;
            _listenerBuffer.Clear();
            // Iterating a copy tolerates listeners subscribing or unsubscribing during the
            // callback.
            _listenerBuffer.AddRange(e.battleEventUnitPersevereGenListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitPersevereGen(e, component.Duration);

            }
        }
    }
}
