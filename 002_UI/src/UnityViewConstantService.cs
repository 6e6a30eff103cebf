/*
 * Answers view-side lookups for battles: active skill effect assets, attack and skill motion
 * lengths per prefab path, asset bundle names for effect prefabs, chain materials for two units,
 * skin-resolved effect IDs for several units, and spawn positions. Awake fills the effect asset,
 * motion length and material dictionaries from inspector-assigned assets, so those lookups depend
 * on Awake having run. Effect group data is copied from the asset into new editable objects whose
 * prefab IDs are resolved for the unit's skin. Per-unit ID lists are cached and rebuilt when the
 * requested view ID changes.
 */
using System.Collections.Generic;
using System.Linq;
using GameConsts;
using GameData;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using Utilities;
using Views;
using Views.ActiveSkill;
using Views.Battle.Units;
using Views.Config;
using Views.Effect;

public class UnityViewConstantService : MonoBehaviour, IViewConstantService
{
    public List<ActiveSkillEffectSO> ActiveSkillEffectSOList;
    public UnitMotionLengthSO UnitMotionLengthSO;
    /// <summary>
    /// Holds the string-keyed ActiveSkillEffectSO dictionary built in Awake. Get reads from it by
    /// type and key.
    /// </summary>
    readonly MultiTypeDataContainer _dataContainer = new MultiTypeDataContainer();

    //data id로 ScriptableObject를 찾기 위해 data를 미리 캐시함
    
    void Awake()
    {
        // Keys are asset names, so a unit's ViewID or PrefabGroup must equal an asset's name to be
        // found. Two assets with the same name make Add throw.
        var effectViewBaseContainer = _dataContainer.CreateAndSetDict<string, ActiveSkillEffectSO>();
        foreach (var activeSkillEffectSO in ActiveSkillEffectSOList)
            effectViewBaseContainer.Add(activeSkillEffectSO.name, activeSkillEffectSO);

        // The Init methods fill dictionaries that are created by field initializers, which have
        // already run by the time Awake is called.
        InitUnitMotionLength();
        Beatrice_Init();
        Dope_Init();
    }

    void InitUnitMotionLength()
    {
        // Keys and values are parallel lists paired by index, so each value list needs at least as
        // many entries as its key list. A repeated key throws on Add.
        for (var i = 0; i < UnitMotionLengthSO.UnitAtkMotionLengthKeys.Count; i++)
        {
            _unitNormalAtkMotionLengthDic.Add(UnitMotionLengthSO.UnitAtkMotionLengthKeys[i], 
                                              UnitMotionLengthSO.UnitAtkMotionLengthValues[i]);
        }

        for (var i = 0; i < UnitMotionLengthSO.UnitSkillMotionLengthKeys.Count; i++)
        {
            _unitSkillMotionLengthDic.Add(UnitMotionLengthSO.UnitSkillMotionLengthKeys[i], 
                                          UnitMotionLengthSO.UnitSkillMotionLengthValueLists[i]);
        }
    }

    private T_OBJ Get<T_OBJ>(string key)
    {
        return _dataContainer.Get<T_OBJ>(key);
    }

    /// <summary>
    /// Looks up by ViewID, then by PrefabGroup. HasActiveSkillEffectSO reports whether this
    /// produced a non-null result.
    /// </summary>
    public T_OBJ GetActiveSkillEffectSO<T_OBJ>(Unit gdUnit)
    {
        var soData = Get<T_OBJ>(gdUnit.ViewID);

        //ViewID에 해당하는 효과가 없다면 PrefabGroup으로 시도
        if (soData == null)
            soData = Get<T_OBJ>(gdUnit.PrefabGroup);
        
        return soData;
    }

    public bool HasActiveSkillEffectSO(Unit gdUnit)
    {
        return GetActiveSkillEffectSO<ActiveSkillEffectSO>(gdUnit) != null;
    }

    /// <summary>
    /// Returns a new editable copy of one effect group of the unit's asset, or null when that group
    /// is disabled. The asset must exist, and dataIdx must be within effectGroupDataList.
    /// </summary>
    public EditableEffectGroupData GenerateEffectGroupData(Unit gdUnit, int dataIdx = 0)
    {
        var         so                 = GetActiveSkillEffectSO<ActiveSkillEffectSO>(gdUnit);
        var         srcEffectGroupData = so.effectGroupDataList[dataIdx];

        if (srcEffectGroupData.enabled != true)
            return null;
        
        // _prefabIDs maps each prefabSkinViewIDs entry, in order, through the PrefabGroup's skin
        // asset to the effect ID for this unit's ViewID.
        var newEffectGroupData = new EditableEffectGroupData {
            groupType       = srcEffectGroupData.groupType,
            width           = srcEffectGroupData.width,
            height          = srcEffectGroupData.height,
            yPosBaseType    = srcEffectGroupData.yPosBaseType,
            revisedPos      = srcEffectGroupData.revisedPos,
            layeredByYPos   = srcEffectGroupData.layeredByYPos,
            faceDirType     = srcEffectGroupData.faceDirType,
            minScale        = srcEffectGroupData.minScale,
            maxScale        = srcEffectGroupData.maxScale,
            minDelay        = srcEffectGroupData.minDelay,
            maxDelay        = srcEffectGroupData.maxDelay,
            minLifeTime     = srcEffectGroupData.minLifeTime,
            maxLifeTime     = srcEffectGroupData.maxLifeTime,
            startRandomFrame = srcEffectGroupData.startRandomFrame,
            prefabIDs       = srcEffectGroupData.prefabIDs,
            effCount        = srcEffectGroupData.effCount,
            controlData     = srcEffectGroupData.controlData,
            behaviorType    = srcEffectGroupData.behaviorType,
            behaviorData    = srcEffectGroupData.behaviorData,
            
            _prefabIDs = srcEffectGroupData.prefabSkinViewIDs
                .Select(id => SkinViewEffectSO.GetStatic(gdUnit.PrefabGroup).GetEffectIDForSkin(gdUnit.ViewID, id)).ToList(),
        };
        return newEffectGroupData;
    }

    public List<EditableEffectGroupData> GenerateAllEffectGroupData(Unit gdUnit)
    {
        var ret = new List<EditableEffectGroupData>();
        
        var so = GetActiveSkillEffectSO<ActiveSkillEffectSO>(gdUnit);
        // Yields one result per list entry, so disabled groups appear as null and result indices
        // match effectGroupDataList.
        for(var i=0; i<so.effectGroupDataList.Count(); ++i)
            ret.Add(GenerateEffectGroupData(gdUnit, i));
            
        return ret;
    }

    public float GetSpawnerYPos(BattleContext battleContext)
    {
        // Takes the first entity of the BattleUnitSpawner group, so the group must have at least
        // one entity.
        var spawnerEntity = battleContext.GetGroup(BattleMatcher.BattleUnitSpawner).GetEntities()[0];
        return spawnerEntity.position.Value.Y;
    }

    /// <summary>
    /// Activates an attack's linked view entities by replacing their effect data or effect group
    /// with the same values and the flag set to true. IDs with no entity in the attack's battle
    /// context are skipped.
    /// </summary>
    public void ActivateAttackViewExtension(BattleEntity attackEntity)
    {
        if (!attackEntity.hasBattleAttackViewExtension)
            return;
            
        var extension = attackEntity.battleAttackViewExtension;
        var context   = Contexts.Battle(attackEntity.contextInfo.name);
            
        foreach (var viewEID in extension.ViewEIDs)
        {
            var viewEntity = context.GetEntityWithId(viewEID);
                
            if (viewEntity == null)
                continue;
                
            // Effect data is checked first, so an entity holding both components only has its
            // effect data replaced.
            if (viewEntity.hasBattleViewEffectData)
            {
                viewEntity.ReplaceBattleViewEffectData(
                    viewEntity.battleViewEffectData.Data, 
                    viewEntity.battleViewEffectData.Delay, 
                    true);
            }
            else if (viewEntity.hasBattleViewEffectGroup)
            {
                viewEntity.ReplaceBattleViewEffectGroup(
                    viewEntity.battleViewEffectGroup.Data, 
                    true);
            }
        }
    }
    /// <summary>
    /// Builds X as basePos.X plus a random offset within radius when radius is positive. Builds Y
    /// by splitting the band from -DistYPlayer to +DistYPlayer around SpawnCenterY +
    /// UnitSpawnYCorrection into SlotCountInWorldStand equal slots. The unit sits at the middle of
    /// slot ySlotIdx, shifted by a random fraction of the slot height.
    /// </summary>
    public System.Numerics.Vector2 GetUnitGenPos(string battleName, int ySlotIdx, System.Numerics.Vector2 basePos)
    {
        var posSO = BattlePositionSO.GetStaticForBattleName(battleName);
        
        //생성위치의 XOffset은 BasePos -> 셀포메이션 결정시 사용된 pos
        //셀포메이션의 통합은 경기 scene 내부에 포함될 수 있으나 skill 생성을 위한 작업들과 상호 호환성 문제로 분리하기로 결정
        var radius   = posSO.SpawnLocXUserRadius;

        var xPos = basePos.X;
        
        if (radius > 0f)
        {
            xPos += UnityEngine.Random.Range(-radius, radius);
        }

        var pos = new System.Numerics.Vector2(xPos, posSO.SpawnCenterY + posSO.UnitSpawnYCorrection);
        
        // For example, DistYPlayer 4 with 8 slots gives yGenDist 1. Slot 2 then lands at -4 + 2 +
        // 0.5 = -1.5 from the base Y, plus yOffset, which is YOffsetRateInSlot times the
        // RandFloatIn factor.
        var yGenDist = posSO.DistYPlayer * 2f / posSO.SlotCountInWorldStand;
        var yOffset  = yGenDist * posSO.YOffsetRateInSlot * FENVOLIA.Helper.Utils.RandFloatIn(-0.5f, 0.5f);
        pos.Y += -posSO.DistYPlayer + yGenDist * ySlotIdx + yGenDist * 0.5f + yOffset;

        return pos;
    }
    
    /// <summary>
    /// An unknown prefab path returns 10 without a warning, unlike the skill lookup below.
    /// </summary>
    public float GetNormalAtkMotionLengthByPrefabPath(string unitPrefabPath)
    {
        if (!_unitNormalAtkMotionLengthDic.ContainsKey(unitPrefabPath))
        {
            return 10f;
        }

        return _unitNormalAtkMotionLengthDic[unitPrefabPath];
    }

    public float GetSkillMotionLengthListByPrefabPath(string unitPrefabPath, int index)
    {
        if (!_unitSkillMotionLengthDic.ContainsKey(unitPrefabPath))
        {
            UnityEngine.Debug.LogWarning("<WARNING> " + unitPrefabPath + " 의 스킬 공격 딜레이 값이 SO 파일에 존재하지 않습니다.");
            return 10f;
        }

        // index must be below Lengths.Count. For example, with 2 lengths, index 2 fails because 2
        // < 3, so it logs a warning and returns 10.
        if (_unitSkillMotionLengthDic[unitPrefabPath].Lengths.Count < index + 1)
        {
            UnityEngine.Debug.LogWarning($"<WARNING> {unitPrefabPath} 의 스킬 공격 딜레이 값이 SO 파일에 존재하지 않습니다. (index {index})");
            return 10f;
        }
        
        return _unitSkillMotionLengthDic[unitPrefabPath].Lengths[index];
    }
    
    //key는 path
    private Dictionary<string, float> _unitNormalAtkMotionLengthDic = new Dictionary<string, float>();
    /// <summary>
    /// Each value's Lengths list is read by skill index in GetSkillMotionLengthListByPrefabPath.
    /// </summary>
    private Dictionary<string, UnitMotionLengthValues> _unitSkillMotionLengthDic = new Dictionary<string, UnitMotionLengthValues>();


    /// <summary>
    /// Maps an effect prefab ID to the folder name eff_ plus its bundle name. Filled by
    /// SetupEffPrefabSODicNew.
    /// </summary>
    private Dictionary<string, string> _effPrefabSODic = new Dictionary<string, string>();

    /// <summary>
    /// An ID missing from the map falls back to effects.
    /// </summary>
    public string GetABNameByPrefabID(string prefabID)
    {
        if (_effPrefabSODic.ContainsKey(prefabID) == false)
        {
            return "effects";
        }

        return _effPrefabSODic[prefabID];
    }

    /// <summary>
    /// Clears and rebuilds the map. For each bundle name and path, the ID is the text after the
    /// first occurrence of the bundle name and one separator character, minus the last 7
    /// characters. For example, bundle fr_a with path Assets/fr_a/hit/spark.prefab gives hit/spark,
    /// mapped to eff_fr_a. An ID seen twice throws on Add.
    /// </summary>
    public void SetupEffPrefabSODicNew(Dictionary<string, IEnumerable<string>> effPrefabPathDic)
    {
        _effPrefabSODic.Clear();
        
        foreach (var effPrefabPath in effPrefabPathDic)
        {
            var abName = effPrefabPath.Key;
            foreach (var path in effPrefabPath.Value)
            {
                var prefabFolderName = "eff_" + abName; // ex. eff_fr_sherriton_a
                var effectPrefabID = path.IndexOf(abName);//ab name이 있는 위치부터 뒤에 있는 문자열을 추출해서 prefab id로 사용
                var effectPrefabFullID = path.Substring(effectPrefabID+ abName.Length+1);
                effectPrefabFullID = effectPrefabFullID.Substring(0, effectPrefabFullID.Length-7);//확장자 길이만큼 뺀다
            
                _effPrefabSODic.Add(effectPrefabFullID, prefabFolderName);
            }
        }
    }
    
    /**
         * Beatrice 체인 시스템.
         */
    public List<Material> beatriceChainMaterials;
    /// <summary>
    /// Each key is the material name without its first 6 characters, upper-cased. For example,
    /// xxxxx_beatrice_classic becomes BEATRICE_CLASSIC. Names must be at least 6 characters long,
    /// and a repeated key throws.
    /// </summary>
    public void Beatrice_Init()
    {
        foreach (var material in beatriceChainMaterials)
        {
            var key = material.name.Substring(6).ToUpper();
            
            dicBeatriceChainMaterials.Add(key, material);            
        }
    }
    
    /// <summary>
    /// Material or Chain, 유닛 id를 인자로 넘기고 그 것과 매칭되는 Material or Chain을 return하는 Method
    /// </summary>
    /// <param name="unitID"></param>
    /// <returns></returns>
    public Material Beatrice_GetChainMaterialByID(string unitID)
    {
        // Keys are upper-case, so unitID must be upper-case to match. The BEATRICE_CLASSIC
        // fallback must be among the materials, or the lookup throws.
        return  dicBeatriceChainMaterials.ContainsKey(unitID) 
            ? dicBeatriceChainMaterials[unitID]        // 해당되는 Material return
            : dicBeatriceChainMaterials["BEATRICE_CLASSIC"];  // 해당되는 Material이 없는 경우 기본 Material return
    }
    
    //key는 unit의 id를 말한다.(ex: BEATRICE_CLASSIC)
    private Dictionary<string, Material> dicBeatriceChainMaterials = new Dictionary<string, Material>();

    /**
     * Dope 체인 시스템.
     */
    public List<Material> dopeChainMaterials;
    /// <summary>
    /// Builds keys the same way as Beatrice_Init, from dopeChainMaterials.
    /// </summary>
    public void Dope_Init()
    {
        foreach (var material in dopeChainMaterials)
        {
            var key = material.name.Substring(6).ToUpper();
        
            dicDopeChainMaterials.Add(key, material);            
        }
    }
    
    /// <summary>
    /// Material or Chain, 유닛 id를 인자로 넘기고 그 것과 매칭되는 Material or Chain을 return하는 Method
    /// </summary>
    /// <param name="unitID"></param>
    /// <returns></returns>
    public Material Dope_GetChainMaterialByID(string unitID)
    {
        // Matching is case-sensitive against upper-cased keys. The DOPE_CLASSIC_SUBUNIT fallback
        // must be present.
        return  dicDopeChainMaterials.ContainsKey(unitID) 
            ? dicDopeChainMaterials[unitID]           // 해당되는 Material return
            : dicDopeChainMaterials["DOPE_CLASSIC_SUBUNIT"];  // 해당되는 Material이 없는 경우 기본 Material return
    }
    
    //key는 unit의 id를 말한다.(ex: DOPE_CLASSIC_SUBUNIT)
    private Dictionary<string, Material> dicDopeChainMaterials = new Dictionary<string, Material>();

    /// <summary>
    /// 캐러웨이 피격 ID 리스트 가져오기
    /// </summary>
    /// <param name="gdUnit"></param>
    /// <param name="isCritical"></param>
    /// <returns></returns>
    public List<string> Caraway_GetHitEffIDs(Unit gdUnit, bool isCritical)
    {
        // A critical hit gives one ID for CRI_EFF; otherwise two IDs for HIT_EFF_1 and HIT_EFF_2.
        // All are resolved for the unit's ViewID in its PrefabGroup's skin asset, and a new list
        // is built on every call.
        var soData = SkinViewEffectSO.GetStatic(gdUnit.PrefabGroup);
        
        if (isCritical)
        {
            return new List<string>
            {
                soData.GetEffectIDForSkin(gdUnit.ViewID, "CRI_EFF")
            };
        }

        return new List<string>
        {
            soData.GetEffectIDForSkin(gdUnit.ViewID, "HIT_EFF_1"),
            soData.GetEffectIDForSkin(gdUnit.ViewID, "HIT_EFF_2"),
        };
    }
    
    /**
     * "살바도르 문신 피격 ID 리스트" 가져오기 함수 
     */
    private List<string> _salvadorTatooHitEffIDs = null;
    private string _salvadorTatooHitViewID = null;
    /// <summary>
    /// Resolves TATOO_HIT_1 to TATOO_HIT_5 from the SALVADOR skin asset. Calls with the same viewID
    /// return the same list object, so callers share it.
    /// </summary>
    public List<string> Salvador_GetTatooHitEffIDs(string viewID)
    {
        // The list is rebuilt whenever the viewID differs from the one it was last built for.
        if (_salvadorTatooHitEffIDs == null || _salvadorTatooHitViewID != viewID)
            _salvadorTatooHitEffIDs = new List<string>()
            {
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "TATOO_HIT_1"),
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "TATOO_HIT_2"),
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "TATOO_HIT_3"),
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "TATOO_HIT_4"),
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "TATOO_HIT_5")
            };

        // Recorded after building, so the next call with this viewID reuses the cached list.
        _salvadorTatooHitViewID = viewID;
        return _salvadorTatooHitEffIDs;
    }

    /**
     * "살바도르 일반 피격 ID 리스트" 가져오기 함수
     */
    private List<string> _salvadorNormalHitEffIDs = null;
    private string _salvadorNormalHitViewID = null;
    /// <summary>
    /// Resolves NORMAL_HIT_1 and NORMAL_HIT_2 from the SALVADOR skin asset, caching them per viewID
    /// like the tattoo list.
    /// </summary>
    public List<string> Salvador_GetNormalHitEffIDs(string viewID)
    {
        // The list is rebuilt whenever the viewID differs from the one it was last built for.
        if (_salvadorNormalHitEffIDs == null || _salvadorNormalHitViewID != viewID)
            _salvadorNormalHitEffIDs = new List<string>()
            {
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "NORMAL_HIT_1"),
                SkinViewEffectSO.GetStatic("SALVADOR").GetEffectIDForSkin(viewID, "NORMAL_HIT_2"),
            };

        _salvadorNormalHitViewID = viewID;
        return _salvadorNormalHitEffIDs;
    }
    
    /**
     * "구시연 글자 이펙트 ID 리스트" 가져오기 함수
     */
    private List<string> _shiyanLetterEffIDs = null;
    private string _shiyanLetterViewID = null;
    /// <summary>
    /// Resolves BUFF_EFF_1 and BUFF_EFF_2 from the SHI_YAN skin asset. The list is shared between
    /// calls with the same viewID.
    /// </summary>
    public List<string> Shi_Yan_GetLetterEffIDs(string viewID)
    {
        // The list is rebuilt whenever the viewID differs from the one it was last built for.
        if (_shiyanLetterEffIDs == null || _shiyanLetterViewID != viewID)
            _shiyanLetterEffIDs = new List<string>()
            {
                SkinViewEffectSO.GetStatic("SHI_YAN").GetEffectIDForSkin(viewID, "BUFF_EFF_1"),
                SkinViewEffectSO.GetStatic("SHI_YAN").GetEffectIDForSkin(viewID, "BUFF_EFF_2"),
            };

        _shiyanLetterViewID = viewID;
        return _shiyanLetterEffIDs;
    }

    /**
     * "구시연 디버프 이펙트 ID 리스트" 가져오기 함수 
     */
    private List<string> _shiyanDebuffEffIDs = null;
    private string _shiyanDebuffViewID = null;
    /// <summary>
    /// A single DEBUFF_EFF ID from the SHI_YAN skin asset, cached per viewID.
    /// </summary>
    public List<string> Shi_Yan_GetDebuffEffIDs(string viewID)
    {
        // The list is rebuilt whenever the viewID differs from the one it was last built for.
        if (_shiyanDebuffEffIDs == null || _shiyanDebuffViewID != viewID)
            _shiyanDebuffEffIDs = new List<string>()
            {
                SkinViewEffectSO.GetStatic("SHI_YAN").GetEffectIDForSkin(viewID, "DEBUFF_EFF")
            };

        _shiyanDebuffViewID = viewID;
        return _shiyanDebuffEffIDs;
    }
    
    /**
     * "우류 스킬 미사일 프리팹 경로" 가져오기 함수
     */
    private List<string> _uryuMissilePrefapPaths = null;
    private string _uryuMissileViewID = null;
    /// <summary>
    /// Resolves MISSILE_1 and MISSILE_2 from the URYU skin asset. The list is shared between calls
    /// with the same viewID.
    /// </summary>
    public List<string> Uryu_GetSkillMissilePrefabPath(string viewID)
    {
        // The list is rebuilt whenever the viewID differs from the one it was last built for.
        if (_uryuMissilePrefapPaths == null || _uryuMissileViewID != viewID)
            _uryuMissilePrefapPaths = new List<string>()
            {
                SkinViewEffectSO.GetStatic("URYU").GetEffectIDForSkin(viewID, "MISSILE_1"),
                SkinViewEffectSO.GetStatic("URYU").GetEffectIDForSkin(viewID, "MISSILE_2"),
            };

        _uryuMissileViewID = viewID;
        return _uryuMissilePrefapPaths;
    }
    
    /**
     * "영 힐 프리팹 경로" 가져오기 함수
     */
    public string Young_GetHealPrefabPath(string battleName, string viewID)
    {
        // Collects up to three non-empty IDs, HEAL_1 to HEAL_3, and has the battle's random
        // service pick one. For example, if only HEAL_1 and HEAL_3 resolve to non-empty values,
        // the pick is between those two.
        var filteredList = new List<string>();
        
        for( var i = 0; i < 3; i++ )
        {
            var healPrefabPath = SkinViewEffectSO.GetStatic("YOUNG").GetEffectIDForSkin(viewID, $"HEAL_{i + 1}");
            
            if(string.IsNullOrEmpty(healPrefabPath)==false)
                filteredList.Add(healPrefabPath);
        }

        return Contexts.Meta.RandomService.Element(battleName, filteredList);
    }
    
    /**
     * "영 스킬 미사일 프리팹 경로" 가져오기 함수
     */
    public string Young_GetSkillMissilePrefabPath(string viewID)
    {
        // A single SKILL ID from the YOUNG skin asset, looked up on every call without caching.
        return SkinViewEffectSO.GetStatic("YOUNG").GetEffectIDForSkin(viewID, "SKILL");
    }
}
