public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Reads the base AD dodge stat at index 84. Check hasBattleBaseStatADDod first, because the
    /// read fails when the component is absent.
    /// </summary>
    public Battle.BaseStat.ADDodComponent battleBaseStatADDod { get { return (Battle.BaseStat.ADDodComponent)GetComponent(84); } }
    public bool hasBattleBaseStatADDod { get { return HasComponent(84); } }

    /// <summary>
    /// Stores one ObscuredFloat at index 84. A second Add without a Remove in between raises an
    /// Entitas error.
    /// </summary>
    public void AddBattleBaseStatADDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 84;
        var component = (Battle.BaseStat.ADDodComponent)CreateComponent(index, typeof(Battle.BaseStat.ADDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not index 84 is present and raises a replace event with the new value.
    /// </summary>
    public void ReplaceBattleBaseStatADDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 84;
        var component = (Battle.BaseStat.ADDodComponent)CreateComponent(index, typeof(Battle.BaseStat.ADDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Raises an error if index 84 is not attached.
    /// </summary>
    public void RemoveBattleBaseStatADDod() {
        RemoveComponent(84);
    }
}
