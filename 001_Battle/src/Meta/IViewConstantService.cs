/*
 * Supplies view-side constants to battle logic: skill-effect data per GameData unit, spawner
 * height, asset bundle names by prefab ID, unit spawn positions, per-unit prefab paths, chain
 * materials, effect ID lists and animation motion lengths by prefab path. Most lookups take a
 * viewID or unitID string, while the skill-effect getters and one hit-effect getter take a
 * GameData.JsonObject.Unit. Only System.Numerics is imported, so Vector2 here means
 * System.Numerics.Vector2, and Unity's Material is written with its full name.
 */
using System.Collections.Generic;
using System.Numerics;

namespace Meta
{
    public interface IViewConstantService
    {
        /// <summary>
        /// HasActiveSkillEffectSO takes the same unit argument, so callers can check it before
        /// asking for a typed object.
        /// </summary>
        T_OBJ GetActiveSkillEffectSO<T_OBJ>(GameData.JsonObject.Unit gdUnit);

        bool HasActiveSkillEffectSO(GameData.JsonObject.Unit gdUnit);

        /// <summary>
        /// dataIdx defaults to 0; GenerateAllEffectGroupData takes the same unit and returns a List
        /// of this type.
        /// </summary>
        Views.Effect.EditableEffectGroupData GenerateEffectGroupData(GameData.JsonObject.Unit gdUnit, int dataIdx = 0);

        List<Views.Effect.EditableEffectGroupData> GenerateAllEffectGroupData(GameData.JsonObject.Unit gdUnit);
        float GetSpawnerYPos(BattleContext battleContext);
        string GetABNameByPrefabID(string prefabID);
        void SetupEffPrefabSODicNew(Dictionary<string, IEnumerable<string>> effPrefabPathDic);

        /// <summary>
        /// 유닛이 생성될 시작 위치를 반환
        /// </summary>
        /// <returns></returns>
        Vector2 GetUnitGenPos(string battleName, int ySlotIndex, Vector2 basePos); 
        
        
        // 유닛 별 Asset ID 관련 api
        string Young_GetHealPrefabPath(
            string battleName,
            string viewID
        );
        
        string Young_GetSkillMissilePrefabPath(
            string viewID
        );

        #region [델타아 원격

        /// <summary>
        /// 연결 재질을 반환
        /// </summary>
        /// <returns></returns>
        UnityEngine.Material Beatrice_GetChainMaterialByID(string unitID);
        
        UnityEngine.Material Dope_GetChainMaterialByID(string unitID);
        
        List<string> Shi_Yan_GetLetterEffIDs(
            string viewID
        );
        
        List<string> Shi_Yan_GetDebuffEffIDs(
            string viewID
        );
        
        List<string> Uryu_GetSkillMissilePrefabPath(
            string viewID
        );

        #endregion

        #region [Effect]
        List<string> Salvador_GetTatooHitEffIDs(
            string viewID
        );
        
        List<string> Salvador_GetNormalHitEffIDs(
            string viewID
        );
        
        /// <summary>
        /// Unlike the viewID-based effect getters, this one takes a GameData unit and an isCritical
        /// flag.
        /// </summary>
        List<string> Caraway_GetHitEffIDs(GameData.JsonObject.Unit gdUnit, bool isCritical);
        #endregion

        float GetNormalAtkMotionLengthByPrefabPath(string unitPrefabPath);

        /// <summary>
        /// Takes an index and returns a single float length for that unit prefab path.
        /// </summary>
        float GetSkillMotionLengthListByPrefabPath(string unitPrefabPath, int index);
    }
}
