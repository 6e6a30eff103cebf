/// <summary>
/// Values are positional, so adding one mid-list renumbers every later tooltip type.
/// </summary>
public enum ETooltipType {
    NONE,
    TEXT_TOOLTIP,
    ZONE_REWARD_TOOLTIP,
    EMBASSY_BONUS_EFFECT_TOOLTIP,   // 대사관 Tooltip
    MISSION_REWARD_TOOLTIP,         // 미션 보상 Tooltip
    PASSIVE_TOOLTIP,
    ROLE_TOOLTIP,   // 역할 툴팁
    REGION_TOOLTIP,
    SKILL_TOOLTIP,
}
