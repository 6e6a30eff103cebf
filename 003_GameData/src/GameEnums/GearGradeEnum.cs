namespace GameEnums
{
    /// <summary>
    /// The gear table's grade numbers that have their own grade icon, as GradeConvert maps gear
    /// grades: 0 Common, 1 Uncommon, 2 Rare, 4 Epic, 6 Legendary (the plus grades between have none).
    /// </summary>
    public enum GearGradeEnum
    {
        Common = 0,
        Uncommon = 1,
        Rare = 2,
        Epic = 4,
        Legendary = 6,
    }
}
