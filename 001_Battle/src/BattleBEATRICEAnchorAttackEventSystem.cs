/*
 * Delivers anchor attack data to listeners on the same entity: when an entity gains
 * BattleBEATRICEAnchorAttack, its own listeners get the target and return positions, stay delay
 * and extra length.
 */
using Entitas;
public sealed class BattleBEATRICEAnchorAttackEventSystem : ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<IBattleBEATRICEAnchorAttackListener> _listenerBuffer;

    public BattleBEATRICEAnchorAttackEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IBattleBEATRICEAnchorAttackListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleBEATRICEAnchorAttack.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Both components are required; an entity with the event but no listener is dropped here,
        // and adding a listener afterwards does not bring the event back.
        return entity.hasBattleBEATRICEAnchorAttack && entity.hasBattleBEATRICEAnchorAttackListener;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleBEATRICEAnchorAttack;
            _listenerBuffer.Clear();
            // Copying the entity's listener list lets a listener remove itself mid-callback.
            _listenerBuffer.AddRange(e.battleBEATRICEAnchorAttackListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleBEATRICEAnchorAttack(e, component.TargetPos, component.ReturnPos, component.StayDelay, component.ExtraLength);
            }
        }
    }
}
