/// <summary>
/// Five grade icon kinds, in ascending order from COMMON (0) through LEGEND (4).
/// </summary>
public enum ECollectBookGearGradeIconType {
    COMMON,
    UNCOMMON,
    RARE,
    EPIC,
    LEGEND
}
