public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Reads the component at index 78. Guard the read with hasBattleAutoTargetChangeAttack,
    /// because Entitas fails when the component is missing.
    /// </summary>
    public Battle.AutoTargetChangeAttackComponent battleAutoTargetChangeAttack { get { return (Battle.AutoTargetChangeAttackComponent)GetComponent(78); } }
    public bool hasBattleAutoTargetChangeAttack { get { return HasComponent(78); } }

    /// <summary>
    /// Stores one ObscuredFloat range value at index 78. Calling this twice without removing first
    /// raises an Entitas error.
    /// </summary>
    public void AddBattleAutoTargetChangeAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newInRange) {
        var index = 78;
        var component = (Battle.AutoTargetChangeAttackComponent)CreateComponent(index, typeof(Battle.AutoTargetChangeAttackComponent));
        component.InRange = newInRange;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace either adds or overwrites index 78, so use it when the range may already be set.
    /// </summary>
    public void ReplaceBattleAutoTargetChangeAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newInRange) {
        var index = 78;
        var component = (Battle.AutoTargetChangeAttackComponent)CreateComponent(index, typeof(Battle.AutoTargetChangeAttackComponent));
        component.InRange = newInRange;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing when index 78 is absent raises an error.
    /// </summary>
    public void RemoveBattleAutoTargetChangeAttack() {
        RemoveComponent(78);
    }
}
