/*
 * Passes each new BattleBEATRICEAnchorAttackState to the listeners attached to that same entity,
 * with the State value.
 */
using Entitas;
public sealed class BattleBEATRICEAnchorAttackStateEventSystem : ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<IBattleBEATRICEAnchorAttackStateListener> _listenerBuffer;

    public BattleBEATRICEAnchorAttackStateEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IBattleBEATRICEAnchorAttackStateListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleBEATRICEAnchorAttackState.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Entities lacking a state listener are skipped, so only entities that subscribed
        // themselves are notified.
        return entity.hasBattleBEATRICEAnchorAttackState && entity.hasBattleBEATRICEAnchorAttackStateListener;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleBEATRICEAnchorAttackState;
            // The buffer is reused across entities and cleared first so listeners of the previous
            // entity are not called again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleBEATRICEAnchorAttackStateListener.value);
            foreach (var listener in _listenerBuffer) {
                // Listeners run in the order stored in the listener component.
                listener.OnBattleBEATRICEAnchorAttackState(e, component.State);
            }
        }
    }
}
