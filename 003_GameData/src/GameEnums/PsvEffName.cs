namespace GameEnums
{
    /// <summary>
    /// Names of the membership level perks; each name is the key under which VipLevel stores the
    /// perk's value, and the id of the matching display row.
    /// </summary>
    public enum PsvEffName
    {
        BattleSpeedx2,
        BattleSpeedx3,
        MarketResetBonusCount,
        IdleRewardBonus_Crystal,
        IdleRewardBonus_Essence,
        IdleRewardBonus_Gold,
        IdleRewardBonus_StackCount,
        IncidentCrystalAddmission,
        IncidentEssenceAddmission,
        IncidentGoldAddmission,
        IncidentRetryOpen,
        IncidentSweepOpen,
        UnitSlotBonus,
        nightmareDCbonus,
        nightmareSkipStage,
        MarketSpePrdCount,
        OfficeSearchBundle,
    }
}
