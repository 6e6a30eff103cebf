public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Returns the anchor-attack component at index 108. Entitas fails if it is absent, so test
    /// hasBattleBEATRICEAnchorAttack first.
    /// </summary>
    public Battle.BEATRICEAnchorAttackComponent battleBEATRICEAnchorAttack { get { return (Battle.BEATRICEAnchorAttackComponent)GetComponent(108); } }
    public bool hasBattleBEATRICEAnchorAttack { get { return HasComponent(108); } }

    /// <summary>
    /// Holds two UnityEngine.Vector2 positions, TargetPos and ReturnPos, plus ObscuredFloat
    /// StayDelay and ExtraLength at index 108. All four fields are set because CreateComponent may
    /// return a reused instance.
    /// </summary>
    public void AddBattleBEATRICEAnchorAttack(UnityEngine.Vector2 newTargetPos, UnityEngine.Vector2 newReturnPos, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newStayDelay, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newExtraLength) {
        var index = 108;
        var component = (Battle.BEATRICEAnchorAttackComponent)CreateComponent(index, typeof(Battle.BEATRICEAnchorAttackComponent));
        component.TargetPos = newTargetPos;
        component.ReturnPos = newReturnPos;
        component.StayDelay = newStayDelay;
        component.ExtraLength = newExtraLength;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates all four values at once whether or not index 108 is present. There is no way to
    /// change one field alone, so callers pass the current values for the fields they keep.
    /// </summary>
    public void ReplaceBattleBEATRICEAnchorAttack(UnityEngine.Vector2 newTargetPos, UnityEngine.Vector2 newReturnPos, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newStayDelay, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newExtraLength) {
        var index = 108;
        var component = (Battle.BEATRICEAnchorAttackComponent)CreateComponent(index, typeof(Battle.BEATRICEAnchorAttackComponent));
        component.TargetPos = newTargetPos;
        component.ReturnPos = newReturnPos;
        component.StayDelay = newStayDelay;
        component.ExtraLength = newExtraLength;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Errors if index 108 is not attached.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorAttack() {
        RemoveComponent(108);
    }
}
