namespace Battle
{
    /// <summary>
    /// Indices into a skill's effect-group list (ActiveSkillEffectSO.effectGroupDataList).
    /// </summary>
    public static class EffectVar
    {
        public enum ID
        {
            ACTIVE_SKILL_NO_STATE,
        }
    }

    /// <summary>
    /// Indices into a skill's single-effect list (ActiveSkillEffectSO.effectDatas): the effect at the start and
    /// the one at the end of the skill.
    /// </summary>
    public enum ActiveSkillEffectT
    {
        StartingEffectIndex,
        FinishedEffectIndex,
    }

    /// <summary>
    /// How a missile's hit is shown.
    /// </summary>
    public enum HitType
    {
        NORMAL,
        CRITICAL,
    }
}
