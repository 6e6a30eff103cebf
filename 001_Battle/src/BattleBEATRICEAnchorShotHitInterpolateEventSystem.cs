/*
 * Notifies an entity's own listeners when it gains BattleBEATRICEAnchorShotHitInterpolate, handing
 * over shot and hit positions, their differences, missile speed and shot-hit rate speed.
 */
using Entitas;
public sealed class BattleBEATRICEAnchorShotHitInterpolateEventSystem : ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<IBattleBEATRICEAnchorShotHitInterpolateListener> _listenerBuffer;

    public BattleBEATRICEAnchorShotHitInterpolateEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IBattleBEATRICEAnchorShotHitInterpolateListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleBEATRICEAnchorShotHitInterpolate.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Requires the event component and a listener component on the same entity; either one
        // missing skips the entity.
        return entity.hasBattleBEATRICEAnchorShotHitInterpolate && entity.hasBattleBEATRICEAnchorShotHitInterpolateListener;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleBEATRICEAnchorShotHitInterpolate;
            _listenerBuffer.Clear();
            // A copy of the listener list is walked so subscriptions changed during a callback do
            // not affect this pass.
            _listenerBuffer.AddRange(e.battleBEATRICEAnchorShotHitInterpolateListener.value);
            foreach (var listener in _listenerBuffer) {
                // All six values come from the one component read before the loop.
                listener.OnBattleBEATRICEAnchorShotHitInterpolate(e, component.ShotPos, component.HitPos, component.ShotPosDiff, component.HitPosDiff, component.MissileSpeed, component.ShotHitRateSpeed);
            }
        }
    }
}
