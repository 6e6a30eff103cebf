/// <summary>
/// Gear upgrade menu states: ready, manual, auto or unselect material gear, and finish.
/// </summary>
public enum EGearUpgradeMenuState {
    NONE,
    READY,
    MATERIAL_GEAR_SELECT,
    MATERIAL_GEAR_AUTO_SELECT,
    MATERAIL_GEAR_UNSELECT,
    UPGRADE_FINISH,
}
