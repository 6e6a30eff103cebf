/*
 * Declares the HUMAN_M_NEW_005 skill on the ERIKA-type base; it sets only the skill key and turns
 * DISPEL_ATK on.
 */
using Views;
using FENVOLIA.Helper;
using GameEnums;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_M_NEW_005 : ActiveSkillSystem_ERIKA_TYPE_SKILL
    {
        public ActiveSkillSystem_HUMAN_M_NEW_005(BattleContext battleContext) : base(battleContext, "HUMAN_M_NEW_005_SKILL")
        {
            DISPEL_ATK = true;
        }
    }
}
