/*
 * Resolves the HUMAN_S_011 skill. The caster becomes untargetable to opponents for NONTARGET_TIME,
 * a splash attack is placed at a centre derived from the caster and the unit's effect constants,
 * and a view effect group is spawned at that centre. The splash resolves at 90% of the
 * untargetable window, and its damage comes from valueA_s through the skill bonus while the value
 * argument stays fixed. No target is used; only the owner has to be valid.
 */
using System.Collections.Generic;
using Views;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using Battle.View;
using GameData.JsonObject;
using GameData;
using System.Numerics;
using Views.Effect;

namespace Battle
{
    public class ActiveSkillSystem_HUMAN_S_011 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害

        /// <summary>
        /// 目前施法後無敵狀態時間 (延遲判定)
        /// </summary>
        float NONTARGET_TIME = 2f;


        public ActiveSkillSystem_HUMAN_S_011(BattleContext battleContext) : base(battleContext, "HUMAN_S_011_SKILL")
        {
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleSkillEntity in entities)
            {
                // Only skill entities already flagged as destroyed are resolved here.
                if (!battleSkillEntity.isBattleDestroyed)
                    continue;

                var ownUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleActiveSkillTriggered.OwnerEID);
                if (!IsOwnerValid(ownUnitEntity))
                    continue;

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];                

                // 屬性設定
                _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(ownUnitEntity, NONTARGET_TIME);

                // The float division makes a multiplier, so a valueA_s of 180 gives a 1.8 bonus,
                // while the splash's own value stays fixed at 100.
                var valueA = (float)jsonActiveSkill.valueA_s / 100;
                //定位在目標位置還是施法者位置
                var viewConstant = Contexts.Meta.ViewConstantService.GenerateEffectGroupData(ownUnitEntity.battleGDUnit.GDUnit);
                // X always follows the caster. Y uses the caster's Y only when the effect base is
                // OBJ_POS, and otherwise uses the spawner Y.
                var center = new Vector2(ownUnitEntity.position.Value.X, (viewConstant.yPosBaseType == EffectPosBaseType.OBJ_POS) ? ownUnitEntity.position.Value.Y : Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));

                // The attack group is created with no suspend flags.
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);

                // With NONTARGET_TIME at 2 s, the damage resolves at 2 × 0.9 = 1.8 s, before the
                // untargetable state set in this pass runs out.
                var atkEntity = _battleContext.LogicService.CreateSplashAttackEntityByPos(ownUnitEntity, atkGroupEntity.id.Value, center, valueA: 100, delayTime: NONTARGET_TIME * 0.9f);
                atkEntity.AddBattleActiveSkillBonus(valueA); // 特效技能傷害加成

                // 特效/音效 View
                atkEntity.ReplaceBattleAttackUnitHitEffect(new List<string>() { "damage_001", "damage_002" }, new List<string>() { "damage_critical", }, UnitHitEffectType.Single);


                // The effect group data from GenerateEffectGroupData is reused for the view, so
                // its position is set to the same centre as the splash.
                viewConstant.Pos = center.ToUnityVector();
                viewConstant.FaceDir = ownUnitEntity.battleFaceDir.Value;
                // The caster's facing is written to both the group and its behaviour data.
                viewConstant.behaviorData.Direction = ownUnitEntity.battleFaceDir.Value;

                // The view effect group gets its own new entity, separate from the attack entity.
                _battleContext.CreateEntity().AddBattleViewEffectGroup(viewConstant, false);
            }
        }
    }
}
