/// <summary>
/// Five gear frame grades, ordered from POOR (0) up to LEGENDARY (4).
/// </summary>
public enum ECollectBookGearFrameGradeType {
    POOR,
    COMMON,
    RARE,
    EPIC,
    LEGENDARY
}
