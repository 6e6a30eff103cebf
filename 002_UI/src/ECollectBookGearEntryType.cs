/// <summary>
/// Gear collection categories; NONE is untagged and the rest carry GameObjectName strings.
/// </summary>
public enum ECollectBookGearEntryType {
    // 장비 수집 선택
    NONE,
    [GameObjectName("DefenseType")]
    DEFENSE,
    [GameObjectName("OffenseType")]
    OFFENSE,
    [GameObjectName("SupportType")]
    SUPPORT,
}
