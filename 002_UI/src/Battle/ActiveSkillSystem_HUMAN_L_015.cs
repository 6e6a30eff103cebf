/*
 * Resolves the HUMAN_L_015 skill. For each resolved skill entity whose owner exists and whose
 * target is still in combat, it creates an attack group and a splash attack centred on the caster.
 * It then adds a max-HP proportional damage component and the skin's hit effect to that attack.
 * Game data supplies valueA_s as the splash value and valueB_s as the second argument of the
 * proportional component.
 */
using System.Collections.Generic;
using Views;
using Views.ActiveSkill;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using Battle.View;
using GameData.JsonObject;
using GameData;
using ObscuredTypes = CodeStage.AntiCheat.ObscuredTypes;
using Views.Effect;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_L_015 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (float) 對目標最大HP X% 傷害
        // 2. valueB_s : 數值B sroc (int), 最大HP基礎額外傷害% (Item3004)


        public ActiveSkillSystem_HUMAN_L_015(BattleContext battleContext) : base(battleContext, "HUMAN_L_015_SKILL")
        {
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleSkillEntity in entities)
            {
                // Only skill entities already flagged as destroyed are resolved in this pass;
                // every other entity in the list is skipped.
                if (!battleSkillEntity.isBattleDestroyed)
                    continue;

                var ownUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleActiveSkillTriggered.OwnerEID);
                var tgtUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleTargetInfo.Eid);

                // The target is used only for this in-combat check, because the splash is placed
                // at the caster's position rather than at the target.
                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // Unlike the skills that divide valueA_s by 100, this one passes it to the splash
                // attack unscaled.
                var valueA = jsonActiveSkill.valueA_s; // 對目標最大HP X% 傷害
                var valueB = jsonActiveSkill.valueB_s; // 最大HP基礎額外傷害% (Item3004)

                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);
                
                // 建立攻擊
                var atkEntity = _battleContext.LogicService.CreateSplashAttackEntityByPos(ownUnitEntity,
                    atkGroupEntity.id.Value, ownUnitEntity.position.Value, valueA, 0, AttackMode.NORMAL, 1, 0, true);

                // The active-skill bonus is set to zero explicitly. The proportional component
                // added next receives 100.0f and valueB_s.
                atkEntity.AddBattleActiveSkillBonus(0f);
                atkEntity.AddBattleAttackMaxHPProportionDmg(100.0f, valueB);
                
                // 特效/音效 View
                var specificHitEffect = SkinViewEffectSO.GetStatic(ownUnitEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownUnitEntity.battleGDUnit.GDUnit.ViewID, "HIT_EFF");
                // The same single skin effect ID fills both hit-effect lists.
                atkEntity.ReplaceBattleAttackUnitHitEffect(new List<string> {specificHitEffect}, new List<string> {specificHitEffect}, UnitHitEffectType.Single);
            }
        }
    }
}
