/// <summary>
/// Only GOLD is upper case. Name-based Enum.Parse is case-sensitive by default.
/// </summary>
public enum EAutoHuntingRewardType {
    GOLD,        //!< 골드
    Crystal,     //!< 크리스탈
    Essence,     //!< 정수
}
