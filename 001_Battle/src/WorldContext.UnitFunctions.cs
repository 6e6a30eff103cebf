using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Backend;
using FF.Param;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;

#if !UNITY_WEBGL
using Sirenix.OdinInspector;
using Unit = GameData.JsonObject.Unit;
using Gear = GameData.JsonObject.Gear;
using Relic = GameData.JsonObject.Relic;
#endif

public sealed partial class WorldContext
{
    public List<ValuObj> GetUnitResetValus(WorldEntity unitE)
    {
        List<ValuObj> returnAwards = new List<ValuObj>();

        if (unitE == null)
            return returnAwards;

        ObscuredInt unitLevel = unitE.worldUnitBodyLevel.Value;
        ObscuredInt upperPassiveSkillLevel = unitE.worldUnitUpperPassiveSkillLevel.Value;

        long levelUpCostCrystal = 0;
        for (int level = 0 + 1; level < unitLevel; level++)
        {
            levelUpCostCrystal += Contexts.WorldUnitHelperService.GetUnitLevelUpCostCrystal(level);
        }

        if (levelUpCostCrystal > 0)
        {
            returnAwards.Add(ValuObj.CreateValuCRN(CrnType.crystal, levelUpCostCrystal));
        }

        long levelUpCostSoulstone = 0;
        for (int level = 0 + 1; level < unitLevel; level++)
        {
            levelUpCostSoulstone += Contexts.WorldUnitHelperService.GetUnitLevelUpCostEssence(level);
        }

        if (levelUpCostSoulstone > 0)
        {
            returnAwards.Add(ValuObj.CreateValuCRN(CrnType.essence, levelUpCostSoulstone));
        }

        long levelUpCostGold = 0;
        for (int level = 0 + 1; level < unitLevel; level++)
        {
            levelUpCostGold += Contexts.WorldUnitHelperService.GetUnitLevelUpCostGold(level);
        }
        if (levelUpCostGold > 0)
        {
            returnAwards.Add(ValuObj.CreateValuCRN(CrnType.gold, levelUpCostGold));
        }

        int levelUpCostHolyBranche = 0;
        for (int level = 0 + 1; level < unitLevel; level++)
        {
            levelUpCostHolyBranche += (int)Contexts.WorldUnitHelperService.GetUnitLevelUpCostHolyBranch(level);
        }
        if (levelUpCostHolyBranche > 0)
        {
            string unitLevelUpItemId = "HOLY_BRANCH";
            returnAwards.Add(ValuObj.CreateValuITM(unitLevelUpItemId, levelUpCostHolyBranche));
        }

        if (upperPassiveSkillLevel > 0)
        {
            string unitLevelUpItemId = Contexts.GetConstant<string>("UNIT_UPPER_PSV_SK_ITEM_ID");
            if (!string.IsNullOrEmpty(unitLevelUpItemId))
            {
                int totalReleaseStoneValue = 0;

                System.Func<int, int> calcIncAmount = (upLvl) =>
                {
                    UnitUpperPassiveSkillLevel upLvLog = Contexts.GameData.Get<UnitUpperPassiveSkillLevel>(upLvl);
                    if (upLvLog != null)
                    {
                        return upLvLog.costAmt;
                    }
                    return 0;
                };
                for (int upLvl = 1; upLvl <= upperPassiveSkillLevel; upLvl++)
                {
                    totalReleaseStoneValue += calcIncAmount(upLvl);
                }

                if (totalReleaseStoneValue > 0)
                {
                    returnAwards.Add(ValuObj.CreateValuITM(unitLevelUpItemId, totalReleaseStoneValue));
                }
            }
        }

        return returnAwards;
    }

    public int GetTotalUnitMaxLevel(int rarity)
    {
        int totalMaxLevel = 0;

        totalMaxLevel += GetUnitMaxLevel(rarity);
        totalMaxLevel += GetUnitMaxLevelBonusByEmbassy(rarity);

        return totalMaxLevel;
    }

    public int GetUnitMaxLevel(int rarity)
    {
        UnitMaxLevel unitMaxLv = Contexts.GameData.Get<UnitMaxLevel>(rarity);
        if (unitMaxLv == null)
        {
            return 0;
        }
        return unitMaxLv.maxLv;
    }

    public int GetUnitMaxLevelBonusByEmbassy(int rarity)
    {
        if (GameEnums.GradeConvert.UnitRarityToName(rarity) < GameEnums.GradeName.Legendary)
        {
            return 0;
        }

        int EMBASSY_TOTAL_DEVELOPMENT_LEVEL_FOR_UNIT_MAX_LEVEL_BONUS = Contexts.GetConstant<int>("EMBASSY_TOTAL_DEVELOPMENT_LEVEL_FOR_UNIT_MAX_LEVEL_BONUS");
        int EMBASSY_UNIT_MAX_LEVEL_BONUS = Contexts.GetConstant<int>("EMBASSY_UNIT_MAX_LEVEL_BONUS");
        int EMBASSY_TOTAL_DEVELOPMENT_LEVEL_GAP_FOR_EXTRA_UNIT_MAX_LEVEL_BONUS = Contexts.GetConstant<int>("EMBASSY_TOTAL_DEVELOPMENT_LEVEL_GAP_FOR_EXTRA_UNIT_MAX_LEVEL_BONUS");
        int EMBASSY_EXTRA_UNIT_MAX_LEVEL_BONUS = Contexts.GetConstant<int>("EMBASSY_EXTRA_UNIT_MAX_LEVEL_BONUS");


        int currTotalDevelopmentLv = 0;
        foreach (var embassyUnitLevelBonus in Contexts.GameData.GetList<EmbassyUnitLevelBonus>())
        {
            WorldEntity we = GetEmbassyRegionEntity(embassyUnitLevelBonus.region);
            if (we != null)
            {
                currTotalDevelopmentLv += we.worldEmbassyRegionGrowth.Level;
            }
        }

        int unitMaxBonusLv = 0;

        if (currTotalDevelopmentLv >= EMBASSY_TOTAL_DEVELOPMENT_LEVEL_FOR_UNIT_MAX_LEVEL_BONUS)
        {
            unitMaxBonusLv += EMBASSY_UNIT_MAX_LEVEL_BONUS;

            unitMaxBonusLv += ((currTotalDevelopmentLv - EMBASSY_TOTAL_DEVELOPMENT_LEVEL_FOR_UNIT_MAX_LEVEL_BONUS) /
                EMBASSY_TOTAL_DEVELOPMENT_LEVEL_GAP_FOR_EXTRA_UNIT_MAX_LEVEL_BONUS) * EMBASSY_EXTRA_UNIT_MAX_LEVEL_BONUS;
        }

        return unitMaxBonusLv;
    }

    public bool IsUnitAscendAvail(WorldEntity baseUnitE)
    {
        Unit gdBaseUnit = baseUnitE.worldGDUnit.GDUnit;

        if (!gdBaseUnit.IsAscendBase)
            return false;

        UnitAscend ascendRecipe = gdBaseUnit.AscendRecipe;

        IGroup<WorldEntity> playerUnitsG = Contexts.WorldUnitHelperService.GetPlayerUnits();

        List<WorldEntity> forAscendUnitEsByRecipe = new List<WorldEntity>();
        forAscendUnitEsByRecipe.Add(baseUnitE);

        // 재료 진화체 필터링 조건만족 유물 유무 확인
        foreach (var unitFilter in ascendRecipe.MatUnitFilters)
        {
            WorldEntity unitEfound = null;
            foreach (var unitE in playerUnitsG)
            {
                GameData.JsonObject.Unit gdUnit = unitE.worldGDUnit.GDUnit;
                

                // 가이드에 등록된 재료 진화체
                if (unitFilter.Units.Contains(gdUnit))
                {
                    // 이미 유물 선택된 경우는 제외. 2개 이상 요구될 때만.
                    if (forAscendUnitEsByRecipe.Contains(unitE))
                        continue;
                    unitEfound = unitE;
                    break;
                }
            }

            if (unitEfound != null)
            {
                forAscendUnitEsByRecipe.Add(unitEfound);
                continue;
            }

            return false;
        }

        return true;
    }

    public void SetUnitLocked(string unitGuid, bool locked)
    {
        WorldEntity unitE = Contexts.World.GetEntityWithWorldUnitGuid(unitGuid);
        if (unitE == null)
            return;
        if (unitE.hasWorldConfLocked == false || unitE.worldConfLocked.Value == locked)
        {
            return;
        }

        unitE.ReplaceWorldConfLocked(locked);

        UnitSetUnitLocked unitSetUnitLockedParam = new UnitSetUnitLocked()
        {
            unitGuid = unitGuid,
            locked = locked
        };

        Contexts.Start.Server.CallSeqNoAPI<UnitSetUnitLocked>("unit/setUnitLocked"
            , unitSetUnitLockedParam
            , l3FuncRes =>
            {
                var funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);

                bool isOK = funcRes.IsOK;

                return;
            }
        );

    }

    public void UnsetNewAddedForUnits(List<string> unitGuids)
    {
        List<string> validUnitGuids = new List<string>();
        foreach (var unitGuid in unitGuids)
        {
            WorldEntity unitE = Contexts.World.GetEntityWithWorldUnitGuid(unitGuid);
            if (unitE != null && unitE.hasWorldConfNewAdded && unitE.worldConfNewAdded.Value)
            {
                unitE.ReplaceWorldConfNewAdded(false);
                validUnitGuids.Add(unitGuid);
            }
        }

        if (validUnitGuids.Count == 0)
            return;

        UnitUnsetNewAdded unsetNewAddedParam = new UnitUnsetNewAdded()
        {
            unitGuids = validUnitGuids
        };

        Contexts.Start.Server.CallSeqNoAPI<UnitUnsetNewAdded>("unit/unsetNewAdded"
            , unsetNewAddedParam
            , l3FuncRes =>
            {
                var funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);

                bool isOK = funcRes.IsOK;

                return;
            }
        );
    }

    public void UnsetNewAddedForUnitGuid(string unitGuid)
    {
        List<string> newAddedUnitGuids = new List<string>();
        newAddedUnitGuids.Add(unitGuid);

        UnsetNewAddedForUnits(newAddedUnitGuids);
    }

    public void UnsetNewAddedForAllUnits()
    {
        List<string> newAddedUnitGuids = new List<string>();
        var unitsWithUnitGuidG = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid);
        foreach (var unitE in unitsWithUnitGuidG.GetEntities())
        {
            if (unitE.hasWorldConfNewAdded && unitE.worldConfNewAdded.Value)
            {
                newAddedUnitGuids.Add(unitE.worldUnitGuid.Value);
            }
        }

        if (newAddedUnitGuids.Count == 0)
            return;

        UnsetNewAddedForUnits(newAddedUnitGuids);
    }

    public void CallUnitConvert(string unitGuid, GameEnums.Faction faction, Action<FF.Res.UnitConvert> cbSuccess)
    {
        FF.Param.UnitConvert unitConvertParam = new FF.Param.UnitConvert()
        {
            unitGuid = unitGuid,
            faction = faction.ToString()
        };

        Contexts.Start.Server.CallSeqNoAPI<FF.Param.UnitConvert>("unit/convert"
            , unitConvertParam
            , l3FuncRes =>
            {
                FF.Res.UnitConvert unitConvertRes = FuncHelper.FuncResFromL3Res<FF.Res.UnitConvert>(l3FuncRes);

                if (unitConvertRes.IsOK)
                {
                    Contexts.World.ApplyChanges(unitConvertRes);

                    cbSuccess?.Invoke(unitConvertRes);
                }

                return;
            });
    }

    public List<PassiveEffect> GetUnitHashtagPassiveEffectsActive(GameEnums.Region region
        , GameEnums.PassiveEffectType effType
        , GameEnums.PsvEffContentType contentType
    )
    {
        List<PassiveEffect> passiveEffects = new List<PassiveEffect>();

        HashSet<Unit> units = new HashSet<Unit>();

        var unitsG = Contexts.WorldUnitHelperService.GetPlayerUnits();
        foreach (var e in unitsG.GetEntities())
        {
            units.Add(e.worldGDUnit.GDUnit);
        }
        
        // 공격속도 set이벤트 치석 같은 reward 양측 받도록 수정 때문에 Reward만 plus 처리 되도록 예외처리
        Dictionary<string, Tuple<PassiveEffect_REWARD, float>> toAddRewardSets = new Dictionary<string, Tuple<PassiveEffect_REWARD, float>>();

        foreach (Unit unit in units)
        {
            foreach (var hashtag in unit.Hashtags)
            {
                PassiveEffect peff = hashtag.Effect;

                if (effType != GameEnums.PassiveEffectType.NULL_VAL)
                {
                    if (peff.PassiveEffectType != effType)
                        continue;
                }

                if (contentType != GameEnums.PsvEffContentType.ANY)
                {
                    if (peff.ContentType != contentType)
                        continue;
                }
                
                if (effType == GameEnums.PassiveEffectType.REWARD)
                {
                    var rewardPeff = (PassiveEffect_REWARD)peff;

                    string beSetTag = string.Format("{0}_{1}_{2}", unit.Family.id, rewardPeff.RewardFeature, rewardPeff.rewardType);

                    float setValue = rewardPeff.Value;

                    Tuple<PassiveEffect_REWARD, float> replaceTuple;
                    if (!toAddRewardSets.TryGetValue(beSetTag, out replaceTuple) || replaceTuple.Item2 < setValue)
                    {
                        toAddRewardSets[beSetTag] = new Tuple<PassiveEffect_REWARD, float>(rewardPeff, setValue);
                    }
                }
                else
                {
                    passiveEffects.Add(peff);
                }
            }
        }
        
        foreach (var tpl in toAddRewardSets.Values)
        {
            passiveEffects.Add(tpl.Item1);
        }
        
        return passiveEffects;
    }
    
    public UnitMap GetUnitMap(List<UnitMap> unitMapDatas, string unitId)
    {
        foreach(var v in unitMapDatas)
        {
            if (v.id == unitId)
            {
                return v;
            }
        }
        return null;
    }


    #region 잠금 컨텐츠 오픈
    public int GetCurrZoneForUnlock()
    {
        return GetCurrZone();
    }

    public bool IsUnitGradeGotForUnlock(GameEnums.GradeName gradeName)
    {
        return Contexts.World.GetHeroStatsGradeEntity(gradeName.ToString()).worldHeroStatsGradeValues.Value.unitget > 0;
    }

    public int GetEmbassyRegionTotalLevelForUnlock()
    {
        return GetEmbassyRegionTotalLevel();
    }
    
    public int GetEmbassyRegion1stLevelForUnlock()
    {
        return GetEmbassyRegionMaxLevel();
    }

    public int GetVipLevelForUnlock()
    {
        return GetShopVipLevel();
    }

    public bool IsShopSubscrActiveForNowUnlock(string subscrId)
    {
        WorldEntity shopSubscrE = Contexts.World.GetShopSubscrEntity(subscrId);
        
        return shopSubscrE.IsShopSubscrActiveForNow();
    }
    #endregion

    #region UnlockSystem
    public List<GameData.JsonObject.UnlockBase> GetTargetUnlocks(string unlockID)
    {
        return Contexts.GameData.GameData.GetUnlocks().FindAll((e) => e.UnlockIDs.Contains(unlockID));
    }

    public GameData.JsonObject.UnlockBase GetUnlockZoneFor(string unlockID)
    {
        foreach (var unlock in Contexts.GameData.GameData.GetUnlocks())
        {
            if (unlock.UnlockIDs.Contains(unlockID) && unlock.IsStateLocked(this))
            {
                return unlock;
            }
        }
        return null;
    }

    public GameData.JsonObject.StageUnlock GetUnlockZoneForNextCount(string unlockID, int skipCount)
    {
        List<GameData.JsonObject.StageUnlock> stageUnlocks = Contexts.GameData.GetList<GameData.JsonObject.StageUnlock>();
        bool findNextStage = false;
        foreach(var stageUnlock in stageUnlocks)
        {
            int count = stageUnlock.UnlockIDs.Count(e => e == unlockID);

            if (count == 0)
                continue;
            
            if(stageUnlock.IsStateLocked(this))
            {
                findNextStage = true;
            }

            if (findNextStage)
            {
                if (skipCount >= count)
                {
                    skipCount -= count;
                }
                else
                {
                    return stageUnlock;
                }
            }
        }
        return null;
    }

    public bool IsUnlocked(string unlockID)
    {
        foreach (var unlock in Contexts.GameData.GameData.GetUnlocks())
        {
            if (unlock.UnlockIDs.Contains(unlockID) && !unlock.IsStateLocked(this))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsUnlockedAtZone(string unlockID, int area, int order)
    {
        bool stageUnlocked = false;
        foreach (var unlock in Contexts.GameData.GameData.GetUnlocks().FindAll((e) => e.UnlockIDs.Contains(unlockID)))
        {
            if (unlock is GameData.JsonObject.StageUnlock stageUnlock)
            {
                if (area == stageUnlock.Area && order == stageUnlock.Wave)
                {
                    stageUnlocked = true;
                    break;
                }
            }
        }
        return stageUnlocked;
    }

    private int GetUnlockIDCount(string unlockID)
    {
        int count = 0;
        foreach (var unlock in Contexts.GameData.GameData.GetUnlocks())
        {
            if (unlock.UnlockIDs.Contains(unlockID) && !unlock.IsStateLocked(this))
            {
                count += unlock.UnlockIDs.Count(e => e == unlockID);
            }
        }
        return count;
    }

    //Achivement 그룹의 언락체크
    public bool IsAchieveGroupUnlocked(string achiGroupID)
    {
        var achiGroup = Contexts.GameData.Get<GameData.JsonObject.AsmtAchieveGroup>(achiGroupID);
        if (achiGroup != null && achiGroup.reqUnlockIDs != null)
        {
            foreach (var unlockID in achiGroup.reqUnlockIDs)
            {
                if (!Contexts.World.IsUnlocked(unlockID))
                {
                    return false;
                }
            }
        }
        return true;
    }
    
    
    #endregion

    #region 컨텐츠 오픈에 따른 파티)덱슬롯 컨트롤
    public int GetFieldDeckSize()
    {
        return Contexts.GetConstant<int>("PARTY_INITIAL_FIELD_SIZE") + GetUnlockIDCount("field_deck_slot");
    }

    public int GetStandbyDeckSize()
    {
        return Contexts.GetConstant<int>("PARTY_INITIAL_STANDBY_SIZE") + GetUnlockIDCount("standby_deck_slot");
    }
    #endregion

    #region 거점 시장 슬롯 가능수 

    public int GetEmbassyRegionMarketSlot()
    {
        int slot = 0;
        if (IsUnlocked("embassy_region_market_slot_1")) slot++;
        if (IsUnlocked("embassy_region_market_slot_2")) slot++;
        if (IsUnlocked("embassy_region_market_slot_3")) slot++;
        if (IsUnlocked("embassy_region_market_slot_4")) slot++;
        return slot;
    }

    #region Village Building Open
    public bool IsVillageBuildingOpen(string buildingID)
    {
        if (worldHeroVillageOpens.Value == null)
            return false;

        return worldHeroVillageOpens.Value.Contains(buildingID);
    }

    public bool IsVillageBuildingOpenable(string buildingID)
    {
        return IsUnlocked(buildingID + "_open");
    }

    public bool IsAnyVillageBuildingOpenable()
    {
        return ((GameEnums.VillageBuildings[])System.Enum.GetValues(typeof(GameEnums.VillageBuildings)))
            .Where(e => e != GameEnums.VillageBuildings.NULL_VAL)
            .Any((building) =>
            {
                string buildingID = building.ToString();
                return !IsVillageBuildingOpen(buildingID) && IsUnlocked(buildingID + "_open");
            });
    }

    public void OpenVillageBuilding(string buildingID)
    {
        if (IsVillageBuildingOpen(buildingID))
            return;

        var openedBuilding = worldHeroVillageOpens.Value ?? new List<string>();
        openedBuilding.Add(buildingID);

        ReplaceWorldHeroVillageOpens(openedBuilding);
    }
    #endregion
    #endregion

    #region 지역 소셜 스탯 시스템 관련
    public WorldEntity GetUserSelf()
    {
        return Contexts.World.GetGroup(WorldMatcher.WorldUserSelf).GetSingleEntity();
    }

    /// <summary>
    /// 나의 닉네임
    /// </summary>
    /// <returns></returns>
    public string GetUserSelfNickname()
    {
        return GetUserSelf().GetUserNickname();
    }

    /// <summary>
    /// 닉네임 변경에 소모되는 비용
    /// </summary>
    /// <returns></returns>
    public ValuObj GetNicknameChangeCostNext()
    {
        int userNickChangeCount = GetUserSelf().GetUserNickChangeCount();

        if (userNickChangeCount > 0)
        {

            int maxNum = Contexts.GameData.GameData.GetValuPerNumberMaxNum("USER_NICK_CHANGE_COST");
            int calcNum = Math.Min(userNickChangeCount, maxNum);

            ValuPerNumber valuJson = Contexts.GameData.GetList<ValuPerNumber>("USER_NICK_CHANGE_COST")[calcNum - 1];

            return valuJson.valu;
        }
        else
        {
            return null;
        }
    }

    public string GetUserIDSelf()
    {
        return GetUserSelf().worldUserGameUserID.Value;
    }

    public WorldEntity GetUserConfigBoolEntity(string key)
    {
        WorldEntity e = this.GetEntityWithWorldUserConfigKey(key);
        if (e == null)
        {
            e = CreateEntity();
            e.AddWorldUserConfigKey(key);
            e.AddWorldUserConfigBoolValue(false);
            e.AddWorldUserConfigForDay(0);
        }

        return e;
    }

    public WorldEntity GetUserConfigIntEntity(string key)
    {
        WorldEntity e = this.GetEntityWithWorldUserConfigKey(key);
        if (e == null)
        {
            e = CreateEntity();
            e.AddWorldUserConfigKey(key);
            e.AddWorldUserConfigIntValue(0);
            e.AddWorldUserConfigForDay(0);
        }

        return e;
    }

    public WorldEntity GetUserConfigStringEntity(string key)
    {
        WorldEntity e = this.GetEntityWithWorldUserConfigKey(key);
        if (e == null)
        {
            e = CreateEntity();
            e.AddWorldUserConfigKey(key);
            e.AddWorldUserConfigStringValue(string.Empty);
            e.AddWorldUserConfigForDay(0);
        }

        return e;
    }

    private bool IsUserConfigInvalidForToday(string key)
    {
        WorldEntity e = this.GetEntityWithWorldUserConfigKey(key);
        if (e == null)
            return false;

        if (e.hasWorldUserConfigForDay && e.worldUserConfigForDay.Value != 0)
        {
            int forDay = GetUserConfigGameDayForNow();

            if (e.worldUserConfigForDay.Value != forDay)
            {
                return true;
            }
        }

        return false;
    }

    public bool GetUserConfigBoolValue(string key)
    {
        // 유효기간 만료된 경우 기본값 리턴
        if (IsUserConfigInvalidForToday(key))
            return false;

        var e = GetUserConfigBoolEntity(key);
        return e.worldUserConfigBoolValue.Value;
    }

    public int GetUserConfigIntValue(string key)
    {
        // 유효기간 만료된 경우 기본값 리턴
        if (IsUserConfigInvalidForToday(key))
            return 0;

        var e = GetUserConfigIntEntity(key);
        return e.worldUserConfigIntValue.Value;
    }

    public string GetUserConfigStringValue(string key)
    {
        // 유효기간 만료된 경우 기본값 리턴
        if (IsUserConfigInvalidForToday(key))
            return string.Empty;

        var e = GetUserConfigStringEntity(key);
        return e.worldUserConfigStringValue.Value;
    }

    public int GetUserConfigGameDayForNow()
    {
        double nowInUtc =
                Contexts.Start.startGameTime.Value;

        var fOtmOpenInst = Contexts.Start.GetOpenInstWithInstPrefix(null
            , FF.GameOpera.JsonObject.ContOpenFeat.Daily
            , "ucfg_off"
            , nowInUtc
        );

        if (fOtmOpenInst == null)
        {
            return 0;
        }

        return fOtmOpenInst.loopIdx;
    }

    public void SetUserConfigBoolForToday(string key, bool value)
    {
        int forGameDay = GetUserConfigGameDayForNow();

        SetUserConfigBool(key, value, forGameDay, null);
    }

    public void SetUserConfigIntForToday(string key, int value)
    {
        int forGameDay = GetUserConfigGameDayForNow();

        SetUserConfigInt(key, value, forGameDay, null);
    }

    public void SetUserConfigStringForToday(string key, string value)
    {
        int forGameDay = GetUserConfigGameDayForNow();

        SetUserConfigString(key, value, forGameDay, null);
    }

    public void SetUserConfigBool(string key, bool value, int forGameDay = 0, L2CBFail cbFail = null)
    {
        var e = Contexts.World.GetUserConfigBoolEntity(key);

        if (e.worldUserConfigBoolValue.Value == value
            && e.worldUserConfigForDay.Value == forGameDay
        )
            return;

        e.ReplaceWorldUserConfigBoolValue(value);
        e.ReplaceWorldUserConfigForDay(forGameDay);

        SetConfigBool playerConfigSetBoolParam = new SetConfigBool()
        {
            ucfgKey = key,
            valBool = value,
            forGameDay = forGameDay
        };

        

        Contexts.Start.Server.CallSeqNoAPI<SetConfigBool>("player/setConfigBool"
            , playerConfigSetBoolParam
            , l3FuncRes =>
            {
                FuncResBase funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);

                ApplyChanges(funcRes);
            }
            , cbFail
        );
    }

    public void SetUserConfigInt(string key, int value, int forGameDay = 0, L2CBFail cbFail = null)
    {
        var e = Contexts.World.GetUserConfigIntEntity(key);

        if (e.worldUserConfigIntValue.Value == value &&
            e.worldUserConfigForDay.Value == forGameDay
        )
            return;

        e.ReplaceWorldUserConfigIntValue(value);
        e.ReplaceWorldUserConfigForDay(forGameDay);

        SetConfigInt playerConfigSetIntParam = new SetConfigInt()
        {
            ucfgKey = key,
            valInt = value,
            forGameDay = forGameDay
        };

        Contexts.Start.Server.CallSeqNoAPI<SetConfigInt>("player/setConfigInt"
            , playerConfigSetIntParam
            , l3FuncRes =>
            {
                
                FuncResBase funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);

                ApplyChanges(funcRes);
            }
            , cbFail
        );
    }

    public void SetUserConfigString(string key, string value, int forGameDay = 0, L2CBFail cbFail = null)
    {
        var e = Contexts.World.GetUserConfigStringEntity(key);

        if (e.worldUserConfigStringValue.Value == value &&
            e.worldUserConfigForDay.Value == forGameDay
        )
            return;
        
        e.ReplaceWorldUserConfigStringValue(value);
        e.ReplaceWorldUserConfigForDay(forGameDay);

        SetConfigString playerConfigSetStringParam = new SetConfigString()
        {
            ucfgKey = key,
            valString = value,
            forGameDay = forGameDay
        };

        Contexts.Start.Server.CallSeqNoAPI<SetConfigString>("player/setConfigString"
            , playerConfigSetStringParam
            , l3FuncRes =>
            {
                FuncResBase funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);

                ApplyChanges(funcRes);
            }
            , cbFail
        );
    }

    /// <summary>
    /// 닉네임 수정 처리
    /// </summary>
    /// <param name="nickname"></param>
    public void UpdateNicknameMine(string nickname)
    {
        Contexts.World.GetUserSelf().ReplaceWorldUserNickName(nickname);

        if (IsSocialPlInfoReady(GetUserIDSelf()))
        {
            var worldSocialUserE = GetSocialUserEntity(GetUserIDSelf());

            PlayerInfo playerInfo = worldSocialUserE.worldSocialPlayerInfo.Value;
            playerInfo.nickname = nickname;

            worldSocialUserE.ReplaceWorldSocialPlayerInfo(playerInfo);
        }
    }

    #endregion

    #region CurrencyContainer 
    public long GetConsumableInt(ValuObj valuObj)
    {
        switch (valuObj.Category)
        {
            case Category.CRN:
                return GetVaultCurrency(valuObj.CRN.Type);
            case Category.ITM:
                return GetInvenItemCount(valuObj.ITM.itemID);
        }
        return 0;
    }

    public bool HasConsumable(ValuObj valuObj)
    {
        switch (valuObj.Category)
        {
            case Category.CRN:
                return valuObj.CRN.amount <= GetVaultCurrency(valuObj.CRN.Type);
            case Category.ITM:
                return valuObj.ITM.count <= GetInvenItemCount(valuObj.ITM.itemID);
        }
        throw new System.NotImplementedException("invalid valuObj Category for Consumable " + valuObj.category);
    }

    /// <summary>Whether the vault holds the currency's amount.</summary>
    public bool HasChargedCurrency(ValuObj crnValuObj)
    {
        return crnValuObj.CRN.amount <= GetVaultCurrency(crnValuObj.CRN.Type);
    }

    public Exceed CanAddAllValuables(IEnumerable<ValuObj> valuObjs)
    {
        // 1.재화 ITM, UNIT, GER, RLC
        Dictionary<string, int> ITM_counts = new Dictionary<string, int>();

        // 2.유닛 UNIT, slots
        int UNIT_countsPlus = 0;

        // 3.장비 GER, max_gear_count
        Dictionary<string, int> GER_counts = new Dictionary<string, int>();

        // 4.유물 RLC, max_relic_count
        Dictionary<string, int> RLC_counts = new Dictionary<string, int>();

        foreach (var valuObj in valuObjs)
        {
            var cat = valuObj.Category;
            switch (cat)
            {
                case Category.ITM:
                    {
                        if (!ITM_counts.ContainsKey(valuObj.ITM.itemID))
                        {
                            ITM_counts[valuObj.ITM.itemID] = 0;
                        }
                        ITM_counts[valuObj.ITM.itemID] += valuObj.ITM.count;
                    }
                    break;
                case Category.UNT:
                    {
                        UNIT_countsPlus += (int)valuObj.GetCount();
                    }
                    break;
                case Category.GER:
                    {
                        if (!GER_counts.ContainsKey(valuObj.GER.gearID))
                        {
                            GER_counts[valuObj.GER.gearID] = 0;
                        }
                        GER_counts[valuObj.GER.gearID] += valuObj.GER.count;
                    }
                    break;
                case Category.RLC:
                    {
                        if (!RLC_counts.ContainsKey(valuObj.RLC.typeID))
                        {
                            RLC_counts[valuObj.RLC.typeID] = 0;
                        }
                        RLC_counts[valuObj.RLC.typeID] += 1;
                    }
                    break;
            }
        }


        // 1.재화 ITM, UNIT, GER, RLC
        foreach (var kv in ITM_counts)
        {
            Item itemCfgJson = Contexts.GameData.Get<Item>(kv.Key);

            if (itemCfgJson.maxCount != 0)
            {
                if (Contexts.World.GetInvenItemCount(itemCfgJson.id) + kv.Value > itemCfgJson.maxCount)
                {
                    return Exceed.ITM;
                }
            }
        }

        // 2.유닛 UNIT, slots
        if (UNIT_countsPlus > 0)
        {
            int unitCount = Contexts.World.GetHeroSlotLimitCurr("SLOT_UNIT");
            int unitOwnedCount = Contexts.WorldUnitHelperService.GetPlayerUnits().count;

            if (unitOwnedCount + UNIT_countsPlus > unitCount)
            {
                return Exceed.Units;
            }
        }

        // 3.장비 GER, max_gear_count
        int maxGearCount = Contexts.GetConstant<int>("GEAR_MAX_STACK_COUNT");
        foreach (var kv in GER_counts)
        {
            Gear gearCfgJson = Contexts.GameData.Get<Gear>(kv.Key);

            if (maxGearCount != 0)
            {
                if (Contexts.World.GetColdGearCount(gearCfgJson.id) + kv.Value > maxGearCount)
                {
                    return Exceed.Gears;
                }
            }
        }

        // 4.유물 RLC, max_relic_count
        int maxRelicCount = Contexts.GetConstant<int>("RELIC_MAX_STACK_COUNT");
        foreach (var kv in RLC_counts)
        {
            Relic relicCfgJson = Contexts.GameData.Get<Relic>(kv.Key);

            if (maxRelicCount != 0)
            {
                if (Contexts.World.GetColdRelicCount(relicCfgJson.id) + kv.Value > maxRelicCount)
                {
                    return Exceed.Relics;
                }
            }
        }

        return Exceed.Null;
    }

    public long GetConsumableRepeatCount(ValuObj valuObj)
    {
        if (valuObj.GetCount() == 0)
            return 0;

        long possesedCount = GetConsumableInt(valuObj);
        long costCount = valuObj.GetCount();

        return possesedCount / costCount;
    }

    public int PreAddConsumable(ValuObj valuObj)
    {
        switch (valuObj.Category)
        {
            case Category.CRN:
                return (int)PreAddCurrency(valuObj.CRN.Type, valuObj.CRN.amount);
            case Category.ITM:
                return PreAddItem(valuObj.ITM.itemID, valuObj.ITM.count);
        }
        throw new System.NotImplementedException("invalid valuObj Category for Consumable " + valuObj.category);
    }
    #endregion
}
