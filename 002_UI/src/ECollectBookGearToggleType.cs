/// <summary>
/// Weapon, armor and accessory toggles, each tagged with a GameObjectName string.
/// </summary>
public enum ECollectBookGearToggleType {
    [GameObjectName("Weapon")]
    WEAPON,
    [GameObjectName("Armor")]
    ARMOR,
    [GameObjectName("Accessory")]
    ACCESSORIES
}
