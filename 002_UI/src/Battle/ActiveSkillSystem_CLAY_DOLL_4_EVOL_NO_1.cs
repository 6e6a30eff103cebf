/*
 * Turns each destroyed triggered-skill entity into one remote follow-fire attack from the skill's
 * owner on its target, with damage based on max HP. Execute runs the base handling first. Then,
 * for each entity flagged destroyed, it looks up the owner and target by id and acts only when the
 * owner exists and the logic service reports the target in combat. The skill's data row, taken
 * from _gdSkillDic by SkillID, supplies the damage value, and the owner's skin view data supplies
 * the missile effect id.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using Views.ActiveSkill;

namespace Battle
{
    public class ActiveSkillSystem_CLAY_DOLL_4_EVOL_NO_1 : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_CLAY_DOLL_4_EVOL_NO_1(BattleContext battleContext) : base(battleContext, "CLAY_DOLL_4_EVOL_NO_1_SKILL")
        { }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var entity in entities)
            {
                if (entity.isBattleDestroyed)
                {
                    BattleEntity owner = _battleContext.GetEntityWithId(entity.battleActiveSkillTriggered.OwnerEID);
                    BattleEntity target = _battleContext.GetEntityWithId(entity.battleTargetInfo.Eid);
                    if (owner != null && _battleContext.LogicService.IsBtlUnitInCombat(target))
                    {
                        var skillID = entity.battleActiveSkillTriggered.SkillID;
                        UnitActiveSkill skillJsonData = _gdSkillDic[skillID];
                        
                        // 组合模式攻击
                        BattleEntity group = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value, Battle.AttackSuspendFlag.ATTACKER_AND_TARGET);
                        var attack = _battleContext.LogicService.CreateFollowFireAttackEntity(owner, target, group.id.Value, 0, GameEnums.AttackMode.REMOTE, 1, true, SkinViewEffectSO.GetStatic(owner.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(owner.battleGDUnit.GDUnit.ViewID,"MISSILE_ID"));
                        attack.AddBattleActiveSkillBonus(0);
                        var dmg = skillJsonData.valueA_s;
                        // The max-HP proportional damage component gets 100 as its first argument
                        // and the skill row's valueA_s as its second.
                        attack.AddBattleAttackMaxHPProportionDmg(100, dmg);
                        attack.isBattleMainAttack = true;
                    }
                }
            }
        }
    }
}
