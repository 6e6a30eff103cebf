public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Entitas GetComponent fails when index 77 is absent, so check hasBattleAuraEid first.
    /// </summary>
    public Battle.AuraEidComponent battleAuraEid { get { return (Battle.AuraEidComponent)GetComponent(77); } }
    public bool hasBattleAuraEid { get { return HasComponent(77); } }

    /// <summary>
    /// Stores a single int at index 77. Add errors if the component is already attached.
    /// </summary>
    public void AddBattleAuraEid(int newValue) {
        var index = 77;
        var component = (Battle.AuraEidComponent)CreateComponent(index, typeof(Battle.AuraEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not index 77 is present, so it is the way to change the stored id.
    /// </summary>
    public void ReplaceBattleAuraEid(int newValue) {
        var index = 77;
        var component = (Battle.AuraEidComponent)CreateComponent(index, typeof(Battle.AuraEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAuraEid() {
        RemoveComponent(77);
    }
}
