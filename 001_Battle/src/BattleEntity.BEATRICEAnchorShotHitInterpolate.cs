public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Reads the interpolation component at index 111. Test
    /// hasBattleBEATRICEAnchorShotHitInterpolate first, because the read fails when it is absent.
    /// </summary>
    public Battle.BEATRICEAnchorShotHitInterpolateComponent battleBEATRICEAnchorShotHitInterpolate { get { return (Battle.BEATRICEAnchorShotHitInterpolateComponent)GetComponent(111); } }
    public bool hasBattleBEATRICEAnchorShotHitInterpolate { get { return HasComponent(111); } }

    /// <summary>
    /// Holds a shot and a hit position, an offset for each, and two ObscuredFloat speeds,
    /// MissileSpeed and ShotHitRateSpeed. Adding when index 111 is already present raises an
    /// Entitas error.
    /// </summary>
    public void AddBattleBEATRICEAnchorShotHitInterpolate(UnityEngine.Vector2 newShotPos, UnityEngine.Vector2 newHitPos, UnityEngine.Vector2 newShotPosDiff, UnityEngine.Vector2 newHitPosDiff, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newMissileSpeed, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newShotHitRateSpeed) {
        var index = 111;
        var component = (Battle.BEATRICEAnchorShotHitInterpolateComponent)CreateComponent(index, typeof(Battle.BEATRICEAnchorShotHitInterpolateComponent));
        // All six fields are written because CreateComponent may return a pooled instance still
        // holding an earlier entity's positions.
        component.ShotPos = newShotPos;
        component.HitPos = newHitPos;
        component.ShotPosDiff = newShotPosDiff;
        component.HitPosDiff = newHitPosDiff;
        component.MissileSpeed = newMissileSpeed;
        component.ShotHitRateSpeed = newShotHitRateSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all six values together whether or not index 111 exists. Callers that change only
    /// one value must pass the others unchanged.
    /// </summary>
    public void ReplaceBattleBEATRICEAnchorShotHitInterpolate(UnityEngine.Vector2 newShotPos, UnityEngine.Vector2 newHitPos, UnityEngine.Vector2 newShotPosDiff, UnityEngine.Vector2 newHitPosDiff, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newMissileSpeed, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newShotHitRateSpeed) {
        var index = 111;
        var component = (Battle.BEATRICEAnchorShotHitInterpolateComponent)CreateComponent(index, typeof(Battle.BEATRICEAnchorShotHitInterpolateComponent));
        component.ShotPos = newShotPos;
        component.HitPos = newHitPos;
        component.ShotPosDiff = newShotPosDiff;
        component.HitPosDiff = newHitPosDiff;
        component.MissileSpeed = newMissileSpeed;
        component.ShotHitRateSpeed = newShotHitRateSpeed;
        // ReplaceComponent returns the previous instance to the pool and raises a replace event,
        // so listeners see the new positions and speeds.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Errors if index 111 is not attached.
    /// </summary>
    public void RemoveBattleBEATRICEAnchorShotHitInterpolate() {
        RemoveComponent(111);
    }
}
