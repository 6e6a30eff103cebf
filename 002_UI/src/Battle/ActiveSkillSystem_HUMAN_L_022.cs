/*
 * Resolves the HUMAN_L_022 skill as ATK_COUNT timed splash strikes. Each strike hits an enemy
 * picked at random from the opposing team's candidates, and a fire view effect is spawned at that
 * unit. Timing starts from the Spine fire event measured against the skill event and steps by
 * ATK_INTERVAL per strike. Damage lands ACTUAL_DMG_DELAY after each effect appears, while valueB_s
 * scaled to a fraction goes onto every strike as its active-skill bonus.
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
using System.Linq;
using Views.Effect;


namespace Battle
{
    public class ActiveSkillSystem_HUMAN_L_022 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 對目標群體 X% 傷害
        // 2. valueB_s : 數值B sroc (int), 火焰真實傷害 X% (Item3004)

        private const float ATK_INTERVAL = 0.25f; // 攻擊間隔
        /// <summary>
        /// This delay is added only to the attack's delay and not to the view effect's delay, so
        /// damage resolves half a second after its fire effect shows.
        /// </summary>
        private const float ACTUAL_DMG_DELAY = 0.5f; // 火焰真實傷害延遲
        /// <summary>
        /// This constant sets the number of loop iterations, and each iteration makes one attack
        /// and one view effect entity.
        /// </summary>
        private const int ATK_COUNT = 3; // 攻擊次數


        public ActiveSkillSystem_HUMAN_L_022(BattleContext battleContext) : base(battleContext, "HUMAN_L_022_SKILL")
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
                var tgtUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleTargetInfo.Eid);

                if (ownUnitEntity == null || !_battleContext.LogicService.IsBtlUnitInCombat(tgtUnitEntity)) continue;


                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // valueA_s goes to the splash attack unscaled, while valueB_s is scaled to a
                // fraction: 40 becomes 0.4.
                var valueA = jsonActiveSkill.valueA_s; // 對目標群體 X% 傷害
                var valueB = (float)jsonActiveSkill.valueB_s / 100; // 火焰真實傷害N%

                #region 1. 計算攻撃
                // 1-0. 獲取所有可以攻擊的單位
                List<BattleEntity> targetCandidateUnitList = _battleContext.LogicService.GetTargetCandidateUnitsForOppTeam(ownUnitEntity.battleTeam.Value);
                if (!targetCandidateUnitList.Any())
                {
                    // 可攻擊目標不存在(皆在殭屍狀態等情況)
                    return;
                }

                // 1-1. 攻撃開始延遲 (精準起始攻擊 - 戰技前搖起始)
                var spineInfo = ownUnitEntity.battleUnitPropertySpineInfo.Value;
                var attackFirstTime = spineInfo.TryGet(SpineInfo.EventT.ATK, "human_l_022_fire").EventTime;
                var skillFirstTime = spineInfo.TryGet(SpineInfo.EventT.ATK, "skill_7").EventTime;
                // This value is the offset of the fire event from the skill_7 event. For example,
                // a fire event at 0.6 s and skill_7 at 0.2 s start the first strike 0.4 s into the
                // skill.
                float skillAtkStartTime = attackFirstTime - skillFirstTime;

                // 1-2. 攻擊次數
                for (int i = 0; i < ATK_COUNT; i++)
                {
                    // The candidate list is not changed inside the loop, so the same unit can be
                    // picked for more than one strike.
                    var targetEntity = Contexts.Meta.RandomService.Element(_battleName, targetCandidateUnitList);
                    // With a 0.4 s start the strike delays are 0.4, 0.65 and 0.9 s, and their
                    // damage lands at 0.9, 1.15 and 1.4 s.
                    float delay = i*ATK_INTERVAL + skillAtkStartTime;

                    var atkEntity = _battleContext.LogicService.CreateSplashAttackEntityByTarget(ownUnitEntity, targetEntity, -1, valueA, delay + ACTUAL_DMG_DELAY);
                    atkEntity.AddBattleActiveSkillBonus(valueB); // 真實傷害

                    // 2. 計算特效
                    var attEffect = _battleContext.CreateEntity();
                    // The effect ID is looked up from the caster's skin under the SE_SkillFire key
                    // on every iteration.
                    var specificFireEffect = SkinViewEffectSO.GetStatic(ownUnitEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownUnitEntity.battleGDUnit.GDUnit.ViewID, "SE_SkillFire");
                    var effectData = new EffectData {
                        Pos = targetEntity.position.Value.ToUnityVector(),
                        FaceDir = DirX.RIGHT,
                        PrefabID = specificFireEffect,
                        LifeTime = 5f
                    };
                    effectData.Initialize(_battleName);
                    // The effect uses the bare strike delay, so it always appears ACTUAL_DMG_DELAY
                    // before the matching damage. It also lives for 5 s.
                    attEffect.AddBattleViewEffectData(effectData, delay, false);
                }
                #endregion
            }
        }
    }
}
