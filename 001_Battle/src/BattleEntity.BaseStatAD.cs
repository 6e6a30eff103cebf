public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Reads the base AD stat at index 81. Check hasBattleBaseStatAD first, because Entitas fails
    /// when it is absent.
    /// </summary>
    public Battle.BaseStat.ADComponent battleBaseStatAD { get { return (Battle.BaseStat.ADComponent)GetComponent(81); } }
    public bool hasBattleBaseStatAD { get { return HasComponent(81); } }

    /// <summary>
    /// Stores one ObscuredFloat at index 81. Adding when the stat already exists raises an error.
    /// </summary>
    public void AddBattleBaseStatAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 81;
        var component = (Battle.BaseStat.ADComponent)CreateComponent(index, typeof(Battle.BaseStat.ADComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace adds or overwrites index 81, so it is the call to use when changing an existing base
    /// value.
    /// </summary>
    public void ReplaceBattleBaseStatAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 81;
        var component = (Battle.BaseStat.ADComponent)CreateComponent(index, typeof(Battle.BaseStat.ADComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Raises an error if index 81 is not attached.
    /// </summary>
    public void RemoveBattleBaseStatAD() {
        RemoveComponent(81);
    }
}
