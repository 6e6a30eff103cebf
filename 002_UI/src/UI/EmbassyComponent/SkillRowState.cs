/*
 * Skill row states: Idle (0), playing a level-up animation (1), Locked (2).
 */
namespace UI.EmbassyComponent
{
    public enum SkillRowState
    {
        Idle,
        PlayingLevelUpAnimation,
        Locked,
    }
}
