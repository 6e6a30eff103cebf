/*
 * Turns each destroyed triggered-skill entity into one melee attack from the skill's owner on its
 * target that deals no damage and only plays a skin-specific hit effect and an attack action.
 * Execute runs the base handling first, then resolves the owner and target by id for each entity
 * flagged destroyed. The attack belongs to a new attack group owned by the owner. The action to
 * play comes from the skill's data row, looked up by SkillID.
 */
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;
using Views.ActiveSkill;

namespace Battle
{
    public class ActiveSkillSystem_OGRE_7_NO_2 : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_OGRE_7_NO_2(BattleContext battleContext) : base(battleContext, "OGRE_7_NO_2_SKILL")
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
                    // The owner must exist and the target must still be in
                    // combat, otherwise the skill does nothing.
                    if (owner != null && _battleContext.LogicService.IsBtlUnitInCombat(target))
                    {
                        var skillID = entity.battleActiveSkillTriggered.SkillID;
                        UnitActiveSkill skillJsonData = _gdSkillDic[skillID];
                        SkinViewEffectSO skinViewEffectSO = SkinViewEffectSO.GetStatic(owner.battleGDUnit.GDUnit.PrefabGroup);
                        
                        // 单次模式攻击
                        BattleEntity group = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value);
                        var attack = _battleContext.LogicService.CreateMeleeAttackEntity(owner, target, group.id.Value, 0, GameEnums.AttackMode.MELEE, 1);
                        attack.AddBattleNoDamageAttack(true); // 造成无伤害
                        attack.isBattleMainAttack = true;
                        // The same one-element list is passed for both hit-effect arguments, so
                        // both use the skin's debuff effect id, and the effect is marked as a
                        // manual unit hit.
                        var hitEffects = new List<string>(){ skinViewEffectSO.GetEffectIDForSkin(owner.battleGDUnit.GDUnit.ViewID,"DEBUFF_EFF") };
                        attack.ReplaceBattleAttackUnitHitEffect(hitEffects, hitEffects, Battle.UnitHitEffectType.UNIT_HIT_MANUAL);
                        
                        _battleContext.LogicService.AddAttackAction(attack, skillJsonData.attackActionA_s);
                    }
                }
            }
        }
    }
}
