public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Flag component at index 110 that carries no data: its presence is the true value.
    /// </summary>
    public bool isBattleBEATRICEAnchorAttackTargetDodged {
        get { return HasComponent(110); }
        set {
            // Setting the value it already has does nothing. This avoids Entitas errors from
            // adding a present component or removing an absent one.
            if (value != isBattleBEATRICEAnchorAttackTargetDodged) {
                var index = 110;
                if (value) {
                    // Takes a pooled instance when one exists and otherwise uses the
                    // battleBEATRICEAnchorAttackTargetDodgedComponent instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleBEATRICEAnchorAttackTargetDodgedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
