public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Returns the base AD hit stat at index 85. Test hasBattleBaseStatADHit first, since Entitas
    /// fails when it is absent.
    /// </summary>
    public Battle.BaseStat.ADHitComponent battleBaseStatADHit { get { return (Battle.BaseStat.ADHitComponent)GetComponent(85); } }
    public bool hasBattleBaseStatADHit { get { return HasComponent(85); } }

    /// <summary>
    /// Stores one ObscuredFloat at index 85. Add errors if the stat is already attached.
    /// </summary>
    public void AddBattleBaseStatADHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 85;
        var component = (Battle.BaseStat.ADHitComponent)CreateComponent(index, typeof(Battle.BaseStat.ADHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or overwrites index 85, so use it to change an existing value.
    /// </summary>
    public void ReplaceBattleBaseStatADHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 85;
        var component = (Battle.BaseStat.ADHitComponent)CreateComponent(index, typeof(Battle.BaseStat.ADHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Errors if index 85 is absent.
    /// </summary>
    public void RemoveBattleBaseStatADHit() {
        RemoveComponent(85);
    }
}
