public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Returns the base AD damage-reduction stat at index 83. Entitas fails on this read when it is
    /// absent, so guard it with hasBattleBaseStatADDmgReduce.
    /// </summary>
    public Battle.BaseStat.ADDmgReduceComponent battleBaseStatADDmgReduce { get { return (Battle.BaseStat.ADDmgReduceComponent)GetComponent(83); } }
    public bool hasBattleBaseStatADDmgReduce { get { return HasComponent(83); } }

    /// <summary>
    /// Stores one ObscuredFloat at index 83. Adding it when it is already present raises an error.
    /// </summary>
    public void AddBattleBaseStatADDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 83;
        var component = (Battle.BaseStat.ADDmgReduceComponent)CreateComponent(index, typeof(Battle.BaseStat.ADDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites index 83, so it is suited to updates when the stat may or may not exist
    /// yet.
    /// </summary>
    public void ReplaceBattleBaseStatADDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 83;
        var component = (Battle.BaseStat.ADDmgReduceComponent)CreateComponent(index, typeof(Battle.BaseStat.ADDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Errors if index 83 is absent.
    /// </summary>
    public void RemoveBattleBaseStatADDmgReduce() {
        RemoveComponent(83);
    }
}
