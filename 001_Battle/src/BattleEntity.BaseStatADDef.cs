public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Reads the base AD defense stat at index 82. Check hasBattleBaseStatADDef first, since a
    /// missing component makes the read fail.
    /// </summary>
    public Battle.BaseStat.ADDefComponent battleBaseStatADDef { get { return (Battle.BaseStat.ADDefComponent)GetComponent(82); } }
    public bool hasBattleBaseStatADDef { get { return HasComponent(82); } }

    /// <summary>
    /// Stores one ObscuredFloat at index 82. Add raises an error if the stat is already attached.
    /// </summary>
    public void AddBattleBaseStatADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 82;
        var component = (Battle.BaseStat.ADDefComponent)CreateComponent(index, typeof(Battle.BaseStat.ADDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use Replace to change the value, since it adds or overwrites index 82 and raises a replace
    /// event.
    /// </summary>
    public void ReplaceBattleBaseStatADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 82;
        var component = (Battle.BaseStat.ADDefComponent)CreateComponent(index, typeof(Battle.BaseStat.ADDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Raises an error if index 82 is not attached.
    /// </summary>
    public void RemoveBattleBaseStatADDef() {
        RemoveComponent(82);
    }
}
