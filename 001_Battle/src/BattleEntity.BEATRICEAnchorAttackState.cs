public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Returns the state component at index 109. Check hasBattleBEATRICEAnchorAttackState first,
    /// because Entitas fails when it is absent.
    /// </summary>
    public Battle.BEATRICEAnchorAttackStateComponent battleBEATRICEAnchorAttackState { get { return (Battle.BEATRICEAnchorAttackStateComponent)GetComponent(109); } }
    public bool hasBattleBEATRICEAnchorAttackState { get { return HasComponent(109); } }

    /// <summary>
    /// Stores one Battle.BEATRICEAnchorAttackState value at index 109. Add raises an error if a
    /// state is already attached.
    /// </summary>
    public void AddBattleBEATRICEAnchorAttackState(Battle.BEATRICEAnchorAttackState newState) {
        var index = 109;
        var component = (Battle.BEATRICEAnchorAttackStateComponent)CreateComponent(index, typeof(Battle.BEATRICEAnchorAttackStateComponent));
        component.State = newState;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use Replace to move to a new state, since it works whether or not index 109 is present and
    /// raises a replace event.
    /// </summary>
    public void ReplaceBattleBEATRICEAnchorAttackState(Battle.BEATRICEAnchorAttackState newState) {
        var index = 109;
        var component = (Battle.BEATRICEAnchorAttackStateComponent)CreateComponent(index, typeof(Battle.BEATRICEAnchorAttackStateComponent));
        component.State = newState;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Errors if no state component is attached.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorAttackState() {
        RemoveComponent(109);
    }
}
