namespace UI.Shop.MarketTab_02
{
    public enum PassProductType
    {
        /// <summary>
        /// CombatMaster is 0 and is the default value of this enum.
        /// </summary>
        CombatMaster, // 전투 마스터 패스
        ExpeditionMaster, // 탐험 마스터 패스
        NightmareEssay, // 무한 수필
    }
}
