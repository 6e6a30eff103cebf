/*
 * Holds the effect timings, the two effect set keys and the ShowEffect routine used by the ERIKA
 * variants. ShowEffect places a configured effect group at a target point, facing the owner's
 * direction. It then schedules two skin effects from the owner's active skill effect data, one at
 * DUST_EFF_TIME and one at CLEAN_EFF_TIME.
 */
using GameData;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
    /// <summary>
    /// Base class shared by ERIKA types A, B and C. It holds the effect timings and the common visual
    /// sequence.
    /// </summary>
    public class ActiveSkillSystem_ERIKA : ActiveSkillSystemBase
    {
        /// <summary>
        /// Seconds before the first skin effect appears. The variants subtract it from
        /// CLEAN_EFF_TIME, which gives about 1.833 seconds of untargetable time.
        /// </summary>
        protected float DUST_EFF_TIME = 0.266666675f;
        /// <summary>
        /// Seconds before the second skin effect. The variants also use it as the delay of their
        /// damage and recovery areas, so those land together with this visual.
        /// </summary>
        protected float CLEAN_EFF_TIME = 2.1f;
        /// <summary>
        /// Effect set keys that type A and type B, respectively, pass to AppendActiveEffects.
        /// </summary>
        protected readonly string EFF_SET_A = "HARDCODE_ERIKA_TYPE_A";
        protected readonly string EFF_SET_B = "HARDCODE_ERIKA_TYPE_B";
        
        public ActiveSkillSystem_ERIKA(BattleContext battleContext, string categoryID) : base(battleContext, categoryID)
        {
        }
        
        /// <summary>
        /// Writes the position and facing into the passed effectGroupData, so the caller's object
        /// is changed. It reads effectDatas entries 0 and 1, so the skill's effect data needs at
        /// least two.
        /// </summary>
        protected void ShowEffect(EditableEffectGroupData effectGroupData, System.Numerics.Vector2 targetPos, BattleEntity skillOwnerE)
        {
            effectGroupData.Pos = targetPos.ToUnityVector();
            effectGroupData.FaceDir = skillOwnerE.battleFaceDir.Value;
            effectGroupData.behaviorData.Direction = skillOwnerE.battleFaceDir.Value;
            var effGroupE = _battleContext.CreateEntity();
            effGroupE.AddBattleViewEffectGroup(effectGroupData, false);   
            
            // 生掌效果
            var gdUnit = skillOwnerE.battleGDUnit.GDUnit;
            var skillEffectSO = Contexts.Meta.ViewConstantService.GetActiveSkillEffectSO<ActiveSkillEffectSO>(gdUnit);
            var aSkillEffectEditData = skillEffectSO.effectDatas[0];
            var aSkillEffEntity = _battleContext.CreateEntity();
            var aSkillEffData = new EffectData
            {
                Pos = targetPos.ToUnityVector(),
                RevisedPos = aSkillEffectEditData.revisedPos,
                FaceDir = skillOwnerE.battleFaceDir.Value,
                FaceDirType = aSkillEffectEditData.faceDirType,
                PrefabID = SkinViewEffectSO.GetStatic(gdUnit.PrefabGroup)
                    .GetEffectIDForSkin(gdUnit.ViewID, aSkillEffectEditData.prefabSkinViewID),
                Scale = aSkillEffectEditData.scale,
                LifeTime = 5f
            };
            aSkillEffData.Initialize(_battleName);
            // Each skin effect lives 5 seconds and is delayed by its own timing constant.
            aSkillEffEntity.AddBattleViewEffectData(aSkillEffData, DUST_EFF_TIME, false);
            
            // 清掃效果
            var bSkillEffectEditData = skillEffectSO.effectDatas[1];
            var bSkillEffEntity = _battleContext.CreateEntity();
            var bSkillEffData = new EffectData
            {
                Pos = targetPos.ToUnityVector(),
                RevisedPos = bSkillEffectEditData.revisedPos,
                FaceDir = skillOwnerE.battleFaceDir.Value,
                FaceDirType = bSkillEffectEditData.faceDirType,
                PrefabID = SkinViewEffectSO.GetStatic(gdUnit.PrefabGroup)
                    .GetEffectIDForSkin(gdUnit.ViewID, bSkillEffectEditData.prefabSkinViewID),
                Scale = bSkillEffectEditData.scale,
                LifeTime = 5f
            };
            bSkillEffData.Initialize(_battleName);
            bSkillEffEntity.AddBattleViewEffectData(bSkillEffData, CLEAN_EFF_TIME, false);
        }
    }
}
