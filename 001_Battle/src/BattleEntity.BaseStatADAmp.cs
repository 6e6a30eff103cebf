public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Returns the base AD amp stat at index 80. The read fails if it is absent, so test
    /// hasBattleBaseStatADAmp first.
    /// </summary>
    public Battle.BaseStat.ADAmpComponent battleBaseStatADAmp { get { return (Battle.BaseStat.ADAmpComponent)GetComponent(80); } }
    public bool hasBattleBaseStatADAmp { get { return HasComponent(80); } }

    /// <summary>
    /// Stores a single ObscuredFloat at index 80. A second Add without a Remove in between raises
    /// an Entitas error.
    /// </summary>
    public void AddBattleBaseStatADAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 80;
        var component = (Battle.BaseStat.ADAmpComponent)CreateComponent(index, typeof(Battle.BaseStat.ADAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not index 80 is present and raises a replace event with the new value.
    /// </summary>
    public void ReplaceBattleBaseStatADAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 80;
        var component = (Battle.BaseStat.ADAmpComponent)CreateComponent(index, typeof(Battle.BaseStat.ADAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Errors if index 80 is absent.
    /// </summary>
    public void RemoveBattleBaseStatADAmp() {
        RemoveComponent(80);
    }
}
