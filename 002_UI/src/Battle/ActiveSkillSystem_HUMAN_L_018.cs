/*
 * Declares the HUMAN_L_018 skill as a dash-type skill: it only binds the skill key and adds no
 * behaviour of its own.
 */
using Views;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using GameData.JsonObject;
using GameData;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_L_018 : ActiveSkillSystem_DASH_TYPE
    {
        // 1. valueA_s : 數值A sroc
        // 2. valueB_s : 數值B sroc


        public ActiveSkillSystem_HUMAN_L_018(BattleContext battleContext) : base(battleContext, "HUMAN_L_018_SKILL")
        {
        }
    }
}
