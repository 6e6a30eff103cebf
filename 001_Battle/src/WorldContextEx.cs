/*
 * Gathers WorldContext helpers for ranking requests, cold relics in the depot and displayed user
 * relics, relic set detection, reward buffs from passive effects, a hero-level median used as a
 * scaling value, and nightmare stage numbers. Each server helper builds a parameter object, sends
 * it through Contexts.Start.Server, and on an OK result applies the changes to the world before
 * calling back. The relic lock and new-added helpers change the local entity before the request is
 * sent. Reward buffs pass through three steps: effects are collected per source, summed per reward
 * type, and then the whole part of each sum becomes a ValuObj tagged with its source.
 */
using Entitas;
using System;
using System.Collections.Generic;
using System.Linq;
using FENVOLIA.Backend;
using FF;
using FF.Res;
using FF.Types;
using FF.Types.Valu;
using GameEnums;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;
using static FF.Res.RoomMgr;
using FF.Backend;
using FF.Param;
using Region = GameEnums.Region;

public sealed partial class WorldContext
{
    public void CallQueryRankOrders(Action<FF.Res.RankQueryTopOrders> cbSuccess)
    {
        FF.Param.RankQueryTopOrders param = new FF.Param.RankQueryTopOrders();
        Contexts.Start.Server.CallSessionAPI<FF.Param.RankQueryTopOrders>("rank/queryTopOrders", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.Res.RankQueryTopOrders>(resL3);
            if (res.IsOK)
            {
                // Changes are applied and cbSuccess runs before the top orders are copied into the
                // rank order entities, so the callback still sees the previous worldRankTopOrder
                // values.
                Contexts.World.ApplyChanges(res);
                cbSuccess(res);

                foreach (var topOrder in res.ranks)
                {
                    // Each rank table ID gets its own entity, and each is replaced with the latest
                    // top order.
                    var e = this.GetRankOrderEntity(topOrder.rankTableID);
                    e.ReplaceWorldRankTopOrder(topOrder);
                } // foreach
            } // if
        });

    } // CallQueryRankOrders

    /// <summary>
    /// Only the in-memory set of taken IDs is checked.
    /// </summary>
    public bool IsRankOrderRewardTaken(string /*RankRewardOrderTable*/ rrstID) { return worldRankRewardOrderTaken.Value.Contains(rrstID); }
    public void AddRankOrderRewardTaken(string rrstID)
    {
        // The same set is changed in place and then passed to Replace, so the component is marked
        // replaced. Adding an ID that is already there leaves the set unchanged.
        var hash = worldRankRewardOrderTaken.Value;
        hash.Add(rrstID);
        ReplaceWorldRankRewardOrderTaken(hash);
    }

    public void CallRankTakeOrderReward(string /*RankingRewardScoreType*/ rankRewScoreTypeID, Action<FF.Res.RankTakeOrderReward> cbSuccess)
    {
        var gdRankRewardScoreType = Contexts.GameData.Get<RankingRewardScoreType>(rankRewScoreTypeID);

        // The reward is marked taken locally before the request is sent, not after the response.
        AddRankOrderRewardTaken(rankRewScoreTypeID);
        FF.Param.RankTakeOrderReward param = new FF.Param.RankTakeOrderReward()
        {
            rankRewScoreTypeID = rankRewScoreTypeID
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.RankTakeOrderReward>("rank/takeOrderReward", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.Res.RankTakeOrderReward>(resL3);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                cbSuccess(res);
            } // if
        });

    } // CallRankTakeOrderReward

    public void CallQueryRankScore(string /*RankMainTable*/ rankMainID, Action<FF.Res.RankQueryRank> cbSuccess)
    {
        FF.Param.RankQueryRank param = new FF.Param.RankQueryRank()
        {
            rankMainID = rankMainID
        };

        // The score query applies changes and calls back only on OK, and passes the same response
        // to cbSuccess.
        Contexts.Start.Server.CallSessionAPI<FF.Param.RankQueryRank>("rank/queryRank", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.Res.RankQueryRank>(resL3);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                cbSuccess(res);
            } // if
        });

    } // CallQueryRankScore


    public void CallQueryRankTopScores(Action<FF.Res.RankQueryTopRanks> cbSuccess)
    {
        FF.Param.RankQueryTopRanks param = new FF.Param.RankQueryTopRanks();
        Contexts.Start.Server.CallSessionAPI<FF.Param.RankQueryTopRanks>("rank/queryTopRanks", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.Res.RankQueryTopRanks>(resL3);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                cbSuccess(res);
            } // if
        });

    } // CallQueryRankTopScores



    public WorldEntity GetColdRelicEntity(string crID)
    {
        var entity = this.GetEntityWithWorldDepotColdRelicID(crID);

        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldDepotColdRelicID(crID);
            // crID is converted to a ColdRelicID, and its relicID picks the relic game data. Both
            // are stored with a count of 0.
            var coldRelicID = (FF.Types.ColdRelicID)crID;
            var gdRelic = Contexts.GameData.Get<GameData.JsonObject.Relic>(coldRelicID.relicID);
            entity.AddWorldDepotColdRelicIDObj(coldRelicID, gdRelic);
            entity.AddWorldDepotColdRelicCount(0);
        }

        return entity;
    } // GetColdRelicEntity

    /// <summary>
    /// Matches entities that have both a relic GUID and the user-owned component.
    /// </summary>
    public static IAllOfMatcher<WorldEntity> DisplayedUserRelicMatcher { get { return WorldMatcher.AllOf(WorldMatcher.WorldRelicGuid, WorldMatcher.WorldUserOwned); } }
    public IEnumerable<WorldEntity> GetUserRelicsDisplayed()
    {
        // a relic taken down is marked destroyed at once and goes at the frame's cleanup: it is no longer displayed
        var result = this.GetGroup(DisplayedUserRelicMatcher).GetEntities().Where(e => !e.isWorldDestroyed);
        return result;
    } // GetUserRelicsDisplayed

    public WorldEntity GetUserRelicIn(Region region, RelicPart part)
    {
        var result = this.GetUserRelicsDisplayed();
        // The first match in group order is returned, or null if none matches the region and part.
        foreach (var item in result)
        {
            var gdRelic = item.worldGDRelic.Value;
            if (gdRelic.Region == region && gdRelic.Part == part)
                return item;
        } // foreach
        return null;
    } // GetUserRelicIn

    // 장착중인 평범한 냉동성물보다 나은 냉동성물이 있으면 true, 없으면 false
    public bool HasBetterColdRelicFor(Region region, RelicPart part)
    {
        var currUserRelicEntity = GetUserRelicIn(region, part);

        // -1 stands for nothing equipped, so any stocked cold relic of that region and part counts
        // as better.
        int currLevel = -1;
        if (currUserRelicEntity != null)
            currLevel = (int)currUserRelicEntity.worldGDRelic.Value.grade_s;

        var entityList = Contexts.World.GetGroup(WorldMatcher.WorldDepotColdRelicID).GetEntities();
        foreach (var item in entityList)
        {
            // Entries with zero count are skipped. GetColdRelicEntity creates such entries on
            // lookup, so they can exist without stock.
            if (item.worldDepotColdRelicCount.Value == 0)
                continue;

            var gdRelicIDObj = item.worldDepotColdRelicIDObj;
            var gdRelic = gdRelicIDObj.GDRelic;
            if (region != gdRelic.Region || part != gdRelic.Part)
                continue;

            // The comparison is strict. With grade 2 equipped, a stocked grade 3 returns true, but
            // a stocked grade 2 does not.
            int itemLevel = (int)gdRelic.grade_s;
            if (itemLevel > currLevel)
                return true;
        } // foreach

        return false;
    } // HasBetterColdRelicFor

    public List<string> GetUserRelicGuidsDisplayed()
    {
        var entityList = GetUserRelicsDisplayed();
        var result = new List<string>();
        foreach (var entity in entityList)
        {
            // The order follows GetUserRelicsDisplayed, with destroyed entities already filtered
            // out.
            result.Add(entity.worldRelicGuid.Value);
        }
        return result;
    } // GetUserRelicGuidsDisplayed



    // 잠김 표시 설정¶
    // URL : /gallery/setRelicLocked  POST
    // Input : 
    //{ 
    //    relicGuid : RelicGuid의 값 
    //    locked : true/false
    //}
    //Output : OK or FAIL
    public void SetRelicLocked(string relicGuid, bool locked)
    {
        var e = Contexts.World.GetEntityWithWorldRelicGuid(relicGuid);
        // An unknown GUID returns silently with no request.
        if (e == null) // 이런 일은 없겠지만...
            return;

        // Entities without a lock component are skipped too, and no request is sent for them.
        if (!e.hasWorldConfLocked || e.worldConfLocked.Value == locked) // 이미 그렇게 설정되어 있으면 스킵한다.
            return;

        // The local flag changes before the request, and the response handler does nothing on
        // either result.
        e.ReplaceWorldConfLocked(locked);

        FF.Param.GallerySetRelicLocked param = new FF.Param.GallerySetRelicLocked()
        {
            relicGuid = relicGuid
            ,
            locked = locked
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.GallerySetRelicLocked>("gallery/setRelicLocked", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(resL3);
            if (res.IsOK)
            {

            } // if
        });
    } // SetRelicLocked

    public void UnsetNewAddedForAllRelics()
    {
        var relicGuidList = new List<string>();
        // This covers every entity with a relic GUID, not only the displayed or user-owned ones.
        var entityList = Contexts.World.GetGroup(WorldMatcher.WorldRelicGuid).GetEntities();
        foreach (var e in entityList)
        {
            if (e.hasWorldConfNewAdded && e.worldConfNewAdded.Value)
            {
                relicGuidList.Add(e.worldRelicGuid.Value);
                // Flags are cleared locally while collecting the GUIDs, and one request then
                // carries all of them.
                e.ReplaceWorldConfNewAdded(false);
            } // if
        } // foreach

        // Nothing was flagged, so no request is sent.
        if (relicGuidList.Count == 0)
            return;

        FF.Param.RelicUnsetNewAdded param = new FF.Param.RelicUnsetNewAdded()
        {
            relicGuids = relicGuidList
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.RelicUnsetNewAdded>("gallery/unsetNewAdded", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(resL3);
            if (res.IsOK)
            {
            } // if
        });
    } // UnsetNewAddedForAllRelics

    public void UnsetNewAddedForRelicGuid(string relicGuid)
    {
        var e = Contexts.World.GetEntityWithWorldRelicGuid(relicGuid);
        if (e == null) // 이런 일은 없겠지만...
            return;

        // The request is sent only when the flag was present and true.
        if (!e.hasWorldConfNewAdded || !e.worldConfNewAdded.Value)
            return;

        e.ReplaceWorldConfNewAdded(false);

        var param = new FF.Param.RelicUnsetNewAdded()
        {
            relicGuids = new List<string>() { relicGuid }
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.RelicUnsetNewAdded>("gallery/unsetNewAdded", param, (resL3) =>
        {
            var res = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(resL3);
            if (res.IsOK)
            {
            } // if
        });
    } // UnsetNewAddedForRelicGuid

    public string GetActiveRelicSetID(Region region)
    {
        var userRelics = new List<WorldEntity>();
        // At most one relic per part is found, through GetUserRelicIn.
        foreach (RelicPart item in Enum.GetValues(typeof(RelicPart)))
        {
            var currUserRelicEntity = Contexts.World.GetUserRelicIn(region, item);
            if (currUserRelicEntity != null)
            {
                userRelics.Add(currUserRelicEntity);
            }
        }

        // Fewer than three equipped parts means no set, whatever the number of RelicPart values
        // is.
        if (userRelics.Count < 3)
        {
            return string.Empty;
        }

        // 세트 ID 동일함.
        var setIDName = string.Empty;
        // Every equipped relic must share one nameID_s, and any mismatch returns empty. The set ID
        // then comes from the relic with the lowest grade_s: with grades 3, 1 and 2, the grade 1
        // relic's setID_s is returned.
        foreach (var item in userRelics)
        {
            if (string.IsNullOrEmpty(setIDName))
            {
                setIDName = item.worldGDRelic.Value.nameID_s;
            }
            else if (!setIDName.Equals(item.worldGDRelic.Value.nameID_s))
            {
                return string.Empty;
            }
        }

        // 등급이 가장 낮은 것. 1급
        return userRelics.OrderBy(item => item.worldGDRelic.Value.grade_s).ElementAt(0).worldGDRelic.Value.setID_s;
    }

    public List<string> GetAllActiveRelicSetID()
    {
        var result = new List<string>();
        // A region adds at most one set ID, and regions without an active set are left out.
        foreach (Region item in Enum.GetValues(typeof(Region)))
        {
            var tmpResult = GetActiveRelicSetID(item);
            if (!string.IsNullOrEmpty(tmpResult))
            {
                result.Add(tmpResult);
            }
        }

        return result;
    }

    public bool IsRelicSetActive(Region region)
    {
        // Returns true when GetActiveRelicSetID gives a non-empty result.
        return !string.IsNullOrEmpty(GetActiveRelicSetID(region));
    }

    /// <summary>
    /// Each source is included only when its RewardBuffSource game data entry exists. Both sources
    /// query Region.Corn room effects of the given type, filtered by the reward feature.
    /// </summary>
    private Dictionary<string /*RewardBuffSource */, List<PassiveEffect_REWARD>> GetPassiveEffectsFromSource(PassiveEffectType effType, PsvEffRewardFeature rewFeat)
    {
        var result = new Dictionary<string, List<PassiveEffect_REWARD>>();

        // Embassy
        if (Contexts.GameData.Get<RewardBuffSource>("EMBASSY") != null)
        {
            var list = Contexts.World.GetEmbassyPassiveEffectsActive(Region.Corn, effType, PsvEffContentType.ROOM);
            result["EMBASSY"] = FF.World.PsvEffEx.FilterPassiveEffectReward(list, rewFeat);
        } // if

        // UnitHashtag
        if (Contexts.GameData.Get<RewardBuffSource>("UNIT_HASHTAG") != null)
        {
            var list = Contexts.World.GetUnitHashtagPassiveEffectsActive(Region.Corn, effType, PsvEffContentType.ROOM);
            result["UNIT_HASHTAG"] = FF.World.PsvEffEx.FilterPassiveEffectReward(list, rewFeat);
        } // if

        return result;
    } // GetPassiveEffectsFromSource

    // 각각의 Source에 대한 보상 배율을 리턴함.
    public DictRewardBuffsBySource CalcRewardBuffs(PsvEffRewardFeature rewFeat)
    {
        /*
            * 배율이 곱처리되는 대상
            종류
            조건
            (예 : 엠배시에서 신청 / 동맹전에서 승리)
            aspect
            (제한된 형태/ 무제한형태)
            장소
            (게스트 출정, 진행중 장소)
            */

        var valuBuffPeSetBySoruce = GetPassiveEffectsFromSource(PassiveEffectType.AddRewardValuBuff, rewFeat);
        // The result maps each source to reward types with summed values. For example, two embassy
        // effects of 0.5 and 1.0 for the same reward type give 1.5.
        var rewardBuffsBySource = new DictRewardBuffsBySource();
        foreach (var source in valuBuffPeSetBySoruce.Keys)
        {
            // 각각의 필터를 통과한 보상 특수효과를 돌면서
            var rewardBuffDict = new Dictionary<string, float>();
            foreach (var item in valuBuffPeSetBySoruce[source])
            {
                // rewardType에 따른 보상배율을 누적시킴.
                // 이 보상배율은 나중에 addValu만큼 보너스를 추가할 것인지를 결정하는데 사용되며, 여기서는 각 rewardType에 따른 배율을 합산하고 있음.
                if (!rewardBuffDict.ContainsKey(item.rewardType))
                    rewardBuffDict[item.rewardType] = 0f;
                rewardBuffDict[item.rewardType] += item.Value;
            }

            rewardBuffsBySource[source] = rewardBuffDict;
        }

        return rewardBuffsBySource;
    } // CalcRewardBuffs

    // VIP를 적용한 NightmareDrop RewardBuff 얻기
    public DictRewardBuffsBySource CalcRewardBuffsForNightmareDrop()
    {
        // The VIP entry is added under the key "VIP", next to the passive-effect sources.
        DictRewardBuffsBySource valuBuffBySource = Contexts.World.CalcRewardBuffs(PsvEffRewardFeature.NightmareDropAddition);

        var curVip = Contexts.World.VipLevel;
        if(curVip != null) {
            valuBuffBySource["VIP"] = curVip.NightmareRewardBuff;
        }

        return valuBuffBySource;
    }

    // 보상 배율을 구해서 얼마를 추가하면 되겠냐를 구함.
    public List<ValuObj> GetRewardAddedByBuff(
        DictRewardBuffsBySource rewardBuffsBySource, string rewTypePrefix, IEnumerable<string /*valuType*/> valuTypeSuffixs)
    {
        var valuAdded = new List<ValuObj>();
        // The loops run over every suffix, source and reward type, so one ValuObj is made per
        // matching combination. The same suffix from two sources yields two entries.
        foreach (var valuTypeSuffix in valuTypeSuffixs)
        {
            foreach (var rewardSource in rewardBuffsBySource.Keys)
            {
                var rewardBuffDict = rewardBuffsBySource[rewardSource];
                foreach (var rewardType in rewardBuffDict.Keys)
                {
                    // A reward type matches only when it both starts with the prefix and ends with
                    // the current suffix.
                    bool isOkType = rewardType.StartsWith(rewTypePrefix) && rewardType.EndsWith(valuTypeSuffix);
                    if (isOkType)
                    {
                        // Only whole positive amounts are granted: 1.5 becomes 1, while 0.9
                        // becomes 0 and is dropped.
                        long revaluAdded = (long)Math.Floor(rewardBuffDict[rewardType]);
                        if (revaluAdded > 0)
                        {
                            // The suffix itself is used as the valu type, and the buffSrc property
                            // records which source gave the bonus.
                            var valuObj = ValuObj.CreateValuCrnOrItem(valuTypeSuffix, revaluAdded);
                            valuObj.SetValuProp("buffSrc", rewardSource);
                            valuAdded.Add(valuObj);
                        } // if
                    } // if
                } // foreach (var rewardType in rewardBuffDict.Keys)
            } // foreach (var rewardSource in rewardBuffsBySource.Keys)
        } // foreach (var valuTypeSuffix in valuTypes)

        return valuAdded;
    }

    public List<ValuObj> CalcRewardAddedByAddRewardValuBuff(string rewTypePrefix, IEnumerable<string /*valuType*/> valuTypeSuffixs)
    {
        // This uses the ADD_REWARD_VALU feature, in contrast with the nightmare drop feature used
        // above.
        DictRewardBuffsBySource valuBuffBySource =
           Contexts.World.CalcRewardBuffs(PsvEffRewardFeature.ADD_REWARD_VALU);

        return GetRewardAddedByBuff(valuBuffBySource, rewTypePrefix, valuTypeSuffixs);
    }

    #region Scaling Selectable Value, SSV
    public long GetScalingSelValCalculated()
    {
        // 0. 히로 스탯템 해당 셋트에 장착 히로 레벨 조사
        long selVal = 1;

        // 일단 정렬에 사용할 리스트
        List<int> heroLvListOfSetIID = new List<int>(); 

        // WorldHeroStats.Value.set_iID
        var heroStatsFamSetEntities = GetHeroSTatsFamSetEntities();
        foreach (var ItrHeroStatsFamSetEntity in heroStatsFamSetEntities)
        {
            // Only levels above 1 are counted. If none are, selVal stays at its starting value of
            // 1.
            int heroLevel = ItrHeroStatsFamSetEntity.worldHeroStatsFamSetValues.Value.highlv;
            if (heroLevel > 1)
            {
                heroLvListOfSetIID.Add(heroLevel);
            }
        }

        if (heroLvListOfSetIID.Count > 0)
        {
            // 1. 장착 히로 레벨에 대하여 정렬 수행
            heroLvListOfSetIID.Sort(delegate (int a, int b) {
                return a - b;
            });

            //2. 갯수에 대하여 홀짝을 검사하여 중앙값를을 취하거나, 중앙값 2개값을 합쳐서 2로 나눈다.
            if (heroLvListOfSetIID.Count % 2 == 1) // 홀수개(1개포함)
            {
                // With an odd count, for example [2, 5, 9], the index is (3 + 1) / 2 - 1 = 1,
                // which gives 5.
                selVal = heroLvListOfSetIID[((heroLvListOfSetIID.Count + 1) / 2) - 1];
            }
            else // 짝수개
            {
                var halfLen1 = heroLvListOfSetIID[(heroLvListOfSetIID.Count / 2) - 1];
                var halfLen2 = heroLvListOfSetIID[((heroLvListOfSetIID.Count / 2) + 1) - 1];

                // With an even count, for example [2, 4, 7, 9], indices 1 and 2 are averaged: (4 +
                // 7) / 2 = 5 in integer division.
                selVal = (halfLen1 + halfLen2) / 2;
            }
        }

        // 3. 히로 레벨의 중앙값을 취한다.
        return selVal;

    }
    #endregion


    #region Nightmare

    public FF.GameOpera.JsonObject.ContOpenInst GetNightmareInstForNow()
    {
        // The time comes from startGameTime, not from a live clock.
        double currServerTime = Contexts.Start.startGameTime.Value;
        var list = Contexts.Start.GetOpenInstsFromData(FF.GameOpera.JsonObject.ContOpenFeat.GDNightmare, currServerTime);
        if (list.Count < 1)
            return null;

        // Only the first open instance is used, and null is returned when there is none.
        return list[0]; // 이 경우는 1개로 치므로, 하나만 있다고 본다.
    }

    public int GetNightmareMaxLimitStage()
    {
        int groupCount = Contexts.GetConstant<int>("NIGHTMARE_GROUP_COUNT");
        int roomCountPerGroup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");

        // The stage limit is the group count times the rooms per group. For example, 5 groups of
        // 10 rooms give 50.
        return groupCount * roomCountPerGroup;
    }

    public int GetNightmareMaxPlayStage()
    {
        var entity = Contexts.World.worldNightmareNightmare.Value;
        // This is 0 until an open ID is set, and it is capped by the constant-based limit.
        int nmMaxStg = entity.IsOpenIDSet() ? entity.maxStage : 0;

        int result = Math.Min(GetNightmareMaxLimitStage(), nmMaxStg);
        return result;
    }

    public int GetNightmareNextStage()
    {
        var entity = Contexts.World.worldNightmareNightmare.Value;

        if (!entity.IsOpenIDSet())
            return 0;

        // This is the stage after the last cleared one, or 0 when no open ID is set.
        return entity.clearStage + 1;
    }

    public int GetNightmareSkipStage(NightmareStageClear dNSC)
    {
        int skipStage = dNSC.SkipStageBase;

        var curVip = Contexts.World.VipLevel;
        // The VIP bonus is added to the stage's base skip count.
        if (curVip != null)
            skipStage = skipStage + curVip.nightmareSkipStage;

        return skipStage;
    }

    public int GetNightmareNextGroupNo()
    {
        int roomCountPerGroup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
        // With 10 rooms per group, stage 11 gives 10 / 10 + 1 = 2 and stage 10 gives 1. A next
        // stage of 0 also gives 1, because C# division truncates -1 / 10 to 0.
        return (GetNightmareNextStage() - 1) / roomCountPerGroup + 1;
    }

    #endregion Nightmare
} // WorldContextEx
