/// <summary>
/// NONE is -1 and ranks 0 to 3 have a single value, while ranks 4 to 7 repeat as A (4-7), B (8-11)
/// and C (12-15), so RARITY_5_B is 9.
/// </summary>
public enum EUnitTreeSlotRarityType {
    NONE = -1,
    RARITY_0 = 0,
    RARITY_1 = 1,
    RARITY_2 = 2,
    RARITY_3 = 3,
    RARITY_4_A = 4,
    RARITY_5_A = 5,
    RARITY_6_A = 6,
    RARITY_7_A = 7,
    RARITY_4_B = 8,
    RARITY_5_B = 9,
    RARITY_6_B = 10,
    RARITY_7_B = 11,
    RARITY_4_C = 12,
    RARITY_5_C = 13,
    RARITY_6_C = 14,
    RARITY_7_C = 15,
}
