/// <summary>
/// NONE is zero. DUNGEON, at 1, is the general type according to its summary.
/// </summary>
public enum EExpectaionType {
    NONE,
    /// <summary> 일반 </summary>
    DUNGEON,
    /// <summary> 심연 </summary>
    ABYSS,
    /// <summary> 기습</summary>
    ASSAULT,
    /// <summary> 격돌</summary>
    CLASH,
    /// <summary> 악몽</summary>
    NIGHTMARE,
    /// <summary> 월식</summary>
    ECLIPSE,
}
