/*
 * Relays the ProtectorGen component to listeners: on its addition every listener on the entity is
 * called with the entity and the component's Duration.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleEventUnitProtectorGenEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleEventUnitProtectorGenListener> _listenerBuffer;

    public BattleEventUnitProtectorGenEventSystem(IContext<BattleEntity> context) : base(context)
    {
        _listenerBuffer = new List<IBattleEventUnitProtectorGenListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleEventUnitProtectorGen.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // has is used because this is a data component; entities missing it or their listener
        // component by now are skipped.
        return entity.hasBattleEventUnitProtectorGen && entity.hasBattleEventUnitProtectorGenListener;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.battleEventUnitProtectorGen;
            _listenerBuffer.Clear();
            // Looping over a copy means listener changes made mid-call do not alter this pass.
            _listenerBuffer.AddRange(e.battleEventUnitProtectorGenListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnBattleEventUnitProtectorGen(e, component.Duration);

            }
        }
    }
}
