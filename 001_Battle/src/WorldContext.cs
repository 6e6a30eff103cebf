/*
 * Partial Entitas world context that answers game-state queries and lazily creates indexed world
 * entities for abyss progress, ContOpen assignment quests, achievements, badges, gacha, chat,
 * connection time, embassy regions and skills, and event boards. Most getters look an entity up by
 * its indexed key and, on a miss, create it with default components, so a query can also create an
 * entity. RefreshCOAsmtV2Insts builds the worldQuestInsts component that CalcAsmtState and
 * GetIndexOfCOInstQuestListForTab read, so it must run first. Server-backed actions change local
 * components before or after a CallSeqNoAPI request and feed the response through ApplyChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Entitas;
using UnityEngine;

using FF;
using GameData.JsonObject;
using FF.Types.WorldState;
using World.Gacha;
using Quest = World.Quest;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using FF.Param;
using UI.Badge;
using FF.Backend;
using FENVOLIA.Backend;
using Sirenix.Utilities;
using FENVOLIA.Helper;
using GameEnums;
using FF.GameOpera.JsonObject;
using GameData;
using static FF.Res.ContOpen;
using FF.Types.Valu;
using static FF.Res.Embassy;
using Region = GameEnums.Region;

public sealed partial class WorldContext : Entitas.Context<WorldEntity>, GameData.JsonObject.IUnlockState
{
    // ============================================================
    public const string FIRST_PAYMENT_EVENT_ID = "FIRST_BUY";
    public const string LoginEventRewardID = "NEWONE";
    public const string LoginEventRewardCompleteOTRID = "OTR_EVENT_ATTENDANCE_COMPLETE";
    public const string ConnAccountEventRewardOTRID = "OTR_EVENT_CONN_ACC2";
    public const string NBAchiEventDayCountConstantID = "EVENT_NBACHI_EXPIRE_DAY";
    public const string NightmareEventRewardOTRID = "OTR_EVENT_NIGHTMARE";
    public const string NightmareEventUnlockID = "dungeon_nightmare_event";
    public const string NightmareEventDayCountConstantID = "EVENT_NIGHTMARE_EXPIRE_DAY";
    public const int MAX_INFIELD_UNIT_CNT = 6;

    private int LoseCount;
    public string LastRefreshedPageID;
    public int AlreadyVIPLevel;
    private List<UnlockBase> _dUnlocks;

    // ============================================================
    public bool IsInAbyssNo(int abyssNo)
    {
        // True only when the stored abyss Number equals abyssNo exactly.
        var coAbyss = Contexts.World.worldInfiDgnAbyss;
        if (coAbyss.Number != abyssNo) return false;
        return true;
    }

    public bool HasNextAbyssNo()
    {
        var coAbyss = Contexts.World.worldInfiDgnAbyss;
        // The lookup key is the current abyss Number, not Number + 1, so the result only says
        // whether a RoomAbyss record exists for that key.
        var dwNextAbyss = Contexts.GameData.Get<RoomAbyss>(coAbyss.Number);
        if (dwNextAbyss == null) return false;

        return true;
    }

    public int GetAbyssLevel()
    {
        var coAbyss = Contexts.World.worldInfiDgnAbyss;
        return coAbyss.Level;
    }

    public bool IsReadyForTheNextAbyssBuff()
    {
        var coAbyss = Contexts.World.worldInfiDgnAbyss;
        var coAbyssBuff = Contexts.World.worldInfiDgnAbyssBuff;
        int abyssLevelCntForBuff = Contexts.GetConstant<int>("ABYSS_LEVEL_COUNT_FOR_BUFF");

        // Integer division gives how many buff tiers the level has earned. For example, level 25
        // with 10 levels per buff gives tier 2, so a buff total of 1 returns true. A constant of 0
        // makes this division throw DivideByZeroException.
        int currentBuffLevel = coAbyss.Level / abyssLevelCntForBuff;
        return coAbyssBuff.GetBuffTotalLevel() < currentBuffLevel;
    }

    // ============================================================
    public WorldEntity GetActivityEntity(string key)
    {
        // Looks the entity up in the world context by activity key; on a miss it creates one with
        // count 0, so callers always get an entity.
        var entity = Contexts.World.GetEntityWithWorldActivityKey(key);
        if (entity == null)
        {
            entity = Contexts.World.CreateEntity();
            entity.AddWorldActivityKey(key);
            entity.AddWorldActivityCount(0);
        }

        return entity;
    }

    public WorldEntity GetCOQuestPointEntity(string tab)
    {
        // Creates the tab's point entity on first use with an empty QuestPoint tagged with the
        // same tab, so a point record exists for every tab that is asked for.
        var entity = this.GetEntityWithWorldContOpenQuestTab(tab);
        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldContOpenQuestTab(tab);
            entity.AddWorldContOpenQuestPoint(new FF.Res.ContOpen.QuestPoint()
            {
                tab = tab,
            });
        }

        return entity;
    }    
    
    // ============================================================
    /**
     * 현재 설정된 ContOpen Asmt_v2 Quest를 토대로 Entity 생성
     * ============================================================
     * worldProgress.cleared 등이 정해지고 난 이후에 불려야 함.
     */
    public void RefreshCOAsmtV2Insts()
    {
        // One game-time snapshot is used both to choose the open instances and as the timestamp
        // stored with them, so the two always agree.
        var gameTime = Contexts.Start.startGameTime.Value;

        var instsList = new List<FF.GameOpera.JsonObject.ContOpenInst>();
        var instsDic = new Dictionary<string, FF.GameOpera.JsonObject.ContOpenInst>();
        var openInsts = Contexts.Start.GetOpenInstsFromData(ContOpenFeat.AsmtV2, gameTime);
        // Instances whose instID starts with "test" are dropped before any entity is created for
        // them.
        openInsts = openInsts.FindAll(coI => !coI.oContOpen.instID.StartsWith("test"));
        foreach (var coInst in openInsts)
        {
            var asmtID = coInst.oContOpen.cmTypeID;
            var asmtData = Contexts.GameData.Get<Asmt>(asmtID);
            // Only instances whose Asmt data exists and is marked as a quest are kept; all others
            // get no entity and do not appear in the list or dictionary.
            if (asmtData != null && asmtData.IsQuest == true)
            {
                // The dictionary is keyed by openID, so a repeated openID overwrites the earlier
                // entry while the list keeps both.
                instsDic[coInst.openID] = coInst;
                instsList.Add(coInst);
                // Creates the per-instance entity with play count 0 if it is missing, so
                // CalcAsmtState can read worldContOpenPlayCount later.
                var coInstE = this.GetCOInstEntity(coInst.openID);

                if (asmtData.Type == AsmtType.single)
                {
                    // Single-type quests get a mission counter that keeps the current value, or
                    // starts at 0, so later code can read it without a has-check.
                    var currCnt = (coInstE.hasWorldContOpenAsmtMisCnt)
                        ? (coInstE.worldContOpenAsmtMisCnt.Value) : 0;

                    coInstE.ReplaceWorldContOpenAsmtMisCnt(currCnt);
                }
            }
        }
        // The list and dictionary are replaced together in one component, so anything reacting to
        // it sees the new set in a single change.
        this.ReplaceWorldQuestInsts(gameTime, instsList, instsDic);
    }

    public CurrAsmtState CalcAsmtState(WorldEntity coInstE)
    {
        // Returns none if RefreshCOAsmtV2Insts has not run yet, if the entity's openID is not
        // among the currently open instances, or if its Asmt data is missing.
        if (Contexts.World.hasWorldQuestInsts == false)
        {
            return new CurrAsmtState(AsmtState.none, 0, 0);
        }

        var coInstsComp = Contexts.World.worldQuestInsts;
        var openID = coInstE.worldContOpenOpenID.Value;
        if (coInstsComp.coInstsDic.ContainsKey(openID) == false)
        {
            return new CurrAsmtState(AsmtState.none, 0, 0);
        }

        var coInst = coInstsComp.coInstsDic[openID];
        var asmt = Contexts.GameData.Get<Asmt>(coInst.oContOpen.cmTypeID);
        if (asmt == null)
        {
            return new CurrAsmtState(AsmtState.none, 0, 0);
        }

        // When the play count reaches the instance's allowed play count the quest is finished,
        // whatever its mission progress.
        if (coInstE.worldContOpenPlayCount.Value >= coInst.oContOpen.cmPlayCnt)
        {
            return new CurrAsmtState(AsmtState.finish, 0, 0);
        }

        long currCnt = 0;
        long maxCnt = 0;
        // Only single-type quests track progress. For any other type both counts stay 0, and since
        // 0 >= 0 the result is done. Example for single: RVInt 5 with counter 3 gives doing(3, 5);
        // counter 5 gives done(5, 5).
        if (asmt.Type == AsmtType.single)
        {
            currCnt = coInstE.GetContOpenAsmtMisCnt();
            maxCnt = asmt.Mission.RVInt;
        }

        if (currCnt >= maxCnt)
        {
            return new CurrAsmtState(AsmtState.done, currCnt, maxCnt);
        }
        else
        {
            return new CurrAsmtState(AsmtState.doing, currCnt, maxCnt);
        }
    }



    public int GetIndexOfCOInstQuestListForTab(string openID, AsmtType type, string tab)
    {
        // Returns the zero-based position of openID among instances with the same type and tab, in
        // coInstsArr order, or -1 if it is absent. Example: [A(single, t1), B(single, t2),
        // C(single, t1)] gives C index 1 for t1.
        var list = Contexts.World.worldQuestInsts.coInstsArr;
        var idx = 0;
        foreach (var item in list)
        {
            var asmtE = Contexts.GameData.Get<Asmt>(item.oContOpen.cmTypeID);
            if (asmtE.Type == type
                && asmtE.tab.Equals(tab)
                )
            {
                if (openID == item.openID)
                {
                    return idx;
                }
                idx++;
            }
        }

        return -1;
    }

    public List<ValuObj> GetAsmtQuestPointReward(string aqprID)
    {
        var resBase = Contexts.GameData.Get<AsmtQuestPointReward>(aqprID);

        var cleared = Contexts.World.worldMainDungeonZone.Zone;
        // Copies the base reward list into a new list so that appending bonuses does not change
        // the list held in game data.
        var rewValusApplicable = new List<ValuObj>(resBase.RewValusBase);
        foreach (var inst in resBase.RewardBonuses)
        {
            // Each bonus is judged against the cleared main-dungeon zone and adds all of its
            // reward values when it applies.
            if (inst.IsBonusApplicable(cleared))
            {
                rewValusApplicable.AddRange(inst.RewardValus);
            }
        }

        // bonus by passive effect
        #region bonus, by passive effect
        var addVals = new List<ValuObj>();
        {
            // The result maps each passive effect ID to the reward-variant IDs it grants. Each
            // variant is checked against the AsmtQuestRewardBonusByPE table.
            var rewBonuses = Contexts.World.CalcRewardBuffs(PsvEffRewardFeature.ASMT_QUEST_BONUS);

            foreach (var tmpPeID in rewBonuses.Keys)
            {
                var bonus = rewBonuses[tmpPeID];
                foreach (var psvEffRewVarID in bonus.Keys)
                {
                    var instQ = Contexts.GameData.Get<AsmtQuestRewardBonusByPE>(psvEffRewVarID);
                    if (instQ == null) continue;
                    if (instQ.tab != resBase.tab) continue; // 다른 Asmt 일 경우 이 psvEffRewVarID 는 무효.
                    // Adds one copy of the bonus value for every applicable reward of the same
                    // type, so two matching base rewards yield two bonus copies. Each copy is
                    // tagged with its source effect ID under buffSrc.
                    foreach (var itemApp in rewValusApplicable)
                    {
                        if (itemApp.IsSameTypeWith(instQ.RewValu))
                        {
                            var newItemQ = instQ.RewValu.CreateCopy();
                            newItemQ.SetValuProp<string>("buffSrc", tmpPeID);
                            addVals.Add(newItemQ);
                        }
                    }

                }
            }

            // Bonus copies are gathered in a separate list and appended only after the loops,
            // because adding to rewValusApplicable while enumerating it would throw
            // InvalidOperationException.
            rewValusApplicable.AddRange(addVals);
        }
        #endregion

        return rewValusApplicable;
    }

    // ============================================================
    public WorldEntity GetAchieveCompleteEntity(string groupID)
    {
        var aaGroup = Contexts.GameData.Get<AsmtAchieveGroup>(groupID);
        var storyBook = Contexts.GameData.Get<StoryBook>(groupID);

        // A new achievement entity starts with last reward 0 and state doing 0/0;
        // UpdateAchievementState later computes its real state.
        WorldEntity aaE = this.GetEntityWithWorldAchieveGroupID(groupID);
        if (aaE == null)
        {
            aaE = this.CreateEntity();
            aaE.AddWorldAchieveGroupID(groupID);
            aaE.AddWorldAchieveLastRewardNo(0);
            aaE.AddWorldAchieveAsmtState(AsmtState.doing, 0, 0);
        }

        return aaE;
    }

    bool IsAsmtLockedByUnlockID(Asmt dAsmt)
    {
        // The assignment counts as locked if any non-empty unlock ID on the assignment, or on its
        // achievement group, is not unlocked. Null lists, blank entries and a missing group add no
        // condition.
        if (dAsmt.reqUnlockIDs != null)
            foreach (var str in dAsmt.reqUnlockIDs)
            {
                if (string.IsNullOrEmpty(str)) continue;
                if (Contexts.World.IsUnlocked(str) == false) return true; // 잠김.
            }

        var aaGroup = Contexts.GameData.Get<AsmtAchieveGroup>(dAsmt.achiGroup);
        if (aaGroup?.reqUnlockIDs != null)
            foreach (var str in aaGroup.reqUnlockIDs)
            {
                if (string.IsNullOrEmpty(str)) continue;
                if (Contexts.World.IsUnlocked(str) == false) return true; // 잠김.
            }

        return false;
    }

    public void UpdateAchievementState(WorldEntity achiCompE)
    {
        // asmtState가 done이면 즉각 리턴
        if (achiCompE.worldAchieveAsmtState.AsmtState == AsmtState.finish)
        {
            return;
        }

        var groupID = achiCompE.worldAchieveGroupID.Value;
        // The next step to work on is the one after the last rewarded step. For example, group "G"
        // with last reward 2 looks up Asmt "G_3"; if no such record exists, every step is treated
        // as finished.
        var currReward = achiCompE.worldAchieveLastRewardNo.Value + 1;
        var asmtID = $"{groupID}_{currReward}";
        var dAsmt = Contexts.GameData.Get<Asmt>(asmtID);

        AsmtState asmtState;
        long currCnt;
        long maxCnt;
        if (dAsmt == null)
        {
            asmtState = AsmtState.finish;
            currCnt = 0;
            maxCnt = 0;
        }
        else
        {
            if (IsAsmtLockedByUnlockID(dAsmt))
            {
                asmtState = AsmtState.locked;
                currCnt = 0;
                maxCnt = 0;
            }
            else
            {
                bool isLegacyData = false;
                int startVal = 0;
                if (dAsmt.Type == AsmtType.storybook)
                {
                    // The story chapter is looked up with the assignment's own ID.
                    var chpt = Contexts.GameData.Get<StoryChapter>(dAsmt.id);

                    // For chapters that do not accumulate, progress is counted from a recorded
                    // start value. World value 12 with start value 10 gives progress 2. Without a
                    // recorded start value the entity is flagged as legacy data.
                    if (chpt.missionAccum == false)
                    {
                        var storyE = Contexts.World.GetStoryBookEntity(dAsmt.achiGroup);
                        if (storyE.hasWorldStoryBookStartVal)
                        {
                            startVal = -storyE.worldStoryBookStartVal.Value;
                        }
                        else
                        {
                            isLegacyData = true;
                        }
                    }
                }

                long worldVal = 0L;

                // Multi-mission feat achievements count how many mission conditions currently
                // hold, against the number of missions. For example, 2 of 3 met gives doing 2/3.
                if (dAsmt.Type == AsmtType.featachi && dAsmt.IsFeatSingleMission == false)
                {
                    foreach (var mission in dAsmt.FeatMissions)
                    {
                        if (Contexts.World.CheckWSCond(mission.cond, 0))
                        {
                            worldVal++;
                        }
                    }

                    maxCnt = dAsmt.FeatMissions.Count;
                }
                else
                {
                    var missionObj = (dAsmt.Type == AsmtType.featachi)
                        ? (dAsmt.FeatSingleMission) : (dAsmt.Mission.obj);

                    // Every other type reads a world-state integer named by the condition and
                    // compares it with the condition's target value.
                    worldVal = Contexts.World.GetWSInt(missionObj.cond.lv);
                    maxCnt = missionObj.cond.rvInt;
                }

                // Legacy data never reaches done and shows the raw offset value as doing. Reaching
                // the target clamps currCnt to maxCnt, so 7 of 5 shows 5/5.
                if (isLegacyData == false && (worldVal + startVal) >= maxCnt)
                {
                    asmtState = AsmtState.done;
                    currCnt = maxCnt;
                }
                else
                {
                    asmtState = AsmtState.doing;
                    currCnt = worldVal + startVal;
                }
            }
        }

        // asmtState와 currCnt가 달라졌으면 액션
        if (achiCompE.worldAchieveAsmtState.AsmtState != asmtState
            || achiCompE.worldAchieveAsmtState.CurrCnt != currCnt
            || achiCompE.worldAchieveAsmtState.MaxCnt != maxCnt)
        {
            // Replacing only on a real change avoids firing replace events on every refresh when
            // nothing moved.
            achiCompE.ReplaceWorldAchieveAsmtState(asmtState, currCnt, maxCnt);
        }
    }

    public void UpdateEventAchieveState(WorldEntity evtAchiE)
    {
        // Once the finished flag is set, the state is no longer recomputed.
        if (evtAchiE.worldEventMgrEventAchieveAsmtFinished.Value == true)
        {
            return;
        }

        var evtAsmtID = evtAchiE.worldEventMgrEventAchieveAsmtID.Value;
        var evtAsmt = Contexts.GameData.Get<Asmt>(evtAsmtID);

        AsmtState asmtState;
        long currCnt;
        long maxCnt;
        // If the mission condition already holds, both counts are set to the target. Otherwise the
        // current world-state value is shown against that target.
        if (Contexts.World.CheckWSCond(evtAsmt.Mission.obj.cond, 0))
        {
            asmtState = AsmtState.done;
            currCnt = evtAsmt.Mission.RVInt;
            maxCnt = evtAsmt.Mission.RVInt;
        }
        else
        {
            asmtState = AsmtState.doing;
            currCnt = Contexts.World.GetWSInt(evtAsmt.Mission.LV);
            maxCnt = evtAsmt.Mission.RVInt;
        }

        // asmtState와 currCnt가 달라졌으면 액션
        if (evtAchiE.worldAchieveAsmtState.AsmtState != asmtState
            || evtAchiE.worldAchieveAsmtState.CurrCnt != currCnt
            || evtAchiE.worldAchieveAsmtState.MaxCnt != maxCnt)
        {
            // The entity must already carry worldAchieveAsmtState, because it is read above
            // without a has-check.
            evtAchiE.ReplaceWorldAchieveAsmtState(asmtState, currCnt, maxCnt);
        }
    }

    WorldEntity GetBadgeAlertEntity(string targetID)
    {
        // Alert and Cont badge entities share the same target-ID index. An ID first created as one
        // kind comes back without the other kind's components, which is why TurnOffAlert checks
        // hasWorldBadgeAlertOn.
        var entity = this.GetEntityWithWorldBadgeTargetID(targetID);
        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldBadgeTargetID(targetID);
            entity.AddWorldBadgeAlertOn(false);
        }

        return entity;
    }

    WorldEntity GetBadgeContEntity(string targetID)
    {
        var entity = this.GetEntityWithWorldBadgeTargetID(targetID);
        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldBadgeTargetID(targetID);
            entity.AddWorldBadgeContNum(0);
            // A new Cont badge starts dirty and not deferred.
            entity.AddWorldBadgeContDirty(true);
            entity.AddWorldBadgeContDefer(false);
        }

        return entity;
    }

    public WorldEntity GetBadgeEntity(TargetID targetID)
    {
        // Returns null for any badge type other than Cont and Alert.
        switch (targetID.BadgeType)
        {
            case BadgeType.Cont:
                return GetBadgeContEntity(targetID.id);

            case BadgeType.Alert:
                return GetBadgeAlertEntity(targetID.id);
        }

        return null;
    }

    public void TurnOffAlert(string alertTargetID)
    {
        var entity = Contexts.World.GetBadgeAlertEntity(alertTargetID);
        // Does nothing if the alert is absent or already off, so no repeated server call is made.
        if (entity.hasWorldBadgeAlertOn == false || entity.worldBadgeAlertOn.Value == false)
        {
            return;
        }

        // The local flag is cleared before the request is sent. The server response is then merged
        // through ApplyChanges.
        entity.ReplaceWorldBadgeAlertOn(false);

        var param = new BadgeTurnOff() { targetID = alertTargetID };
        Contexts.Start.Server.CallSeqNoAPI<BadgeTurnOff>("badge/turnOff", param,
                                          (l3FuncRes) =>
                                          {
                                              var res = (FuncHelper.FuncResFromL3Res<FF.FuncResBase>(l3FuncRes));
                                              this.ApplyChanges(res);
                                              return;
                                          });
    }

    public void DeferContBadge(string contTargetID)
    {
        var entity = Contexts.World.GetBadgeContEntity(contTargetID);
        // Reads worldBadgeContDefer without a has-check, so the entity must have been created as a
        // Cont badge. An already deferred badge sends no request.
        if (entity.worldBadgeContDefer.Value == true)
        {
            return;
        }

        entity.ReplaceWorldBadgeContDefer(true);

        var param = new BadgeDeferCont()
        {
            targetID = contTargetID,
        };

        Contexts.Start.Server.CallSeqNoAPI<BadgeDeferCont>("badge/deferCont", param,
                                          (l3FuncRes) =>
                                          {
                                              var res = (FuncHelper.FuncResFromL3Res<FF.FuncResBase>(l3FuncRes));
                                              this.ApplyChanges(res);
                                              return;
                                          });
    }

    public void SetContBadgeDirty(string targetID)
    {
        var entity = Contexts.World.GetBadgeContEntity(targetID);
        // Skips the replace when the badge is already dirty, so no redundant replace event is
        // fired.
        if (entity.hasWorldBadgeContDirty == true
            && entity.worldBadgeContDirty.Value == true)
        {
            return;
        }

        entity.ReplaceWorldBadgeContDirty(true);
    }

    public bool IsGachaRegionMenuIDOpen(string openID, string menuID)
    {
        var coReg = this.worldGachaRegionOpen;
        // Answers only for the openID currently stored in worldGachaRegionOpen; any other openID
        // is reported as closed.
        if (coReg.OpenID != openID)
        {
            return false;
        }

        return coReg.MenuIDs.Contains(menuID);
    }

    public int IsGachaRegionOpenCount(string openID)
    {
        var coReg = this.worldGachaRegionOpen;
        if (coReg.OpenID != openID)
        {
            return 0;
        }

        // Despite the Is prefix, this returns the number of open menu IDs, or 0 for a different
        // openID.
        return coReg.MenuIDs.Count;
    }

    public string GetPickupGachaUnitIDValid(GachaMenu dGachaMenu)
    {
        var coGp = this.worldGachaPickup;
        var resPickupUnitID = coGp.UnitID;
        // Returns the stored pickup unit only if one is set and the given menu contains it as an
        // epic unit; otherwise null.
        if (string.IsNullOrEmpty(resPickupUnitID))
        {
            return null;
        }

        if (!dGachaMenu.ContainsEpicUnit(resPickupUnitID))
        {
            return null;
        }

        return resPickupUnitID;
    }

    public bool HasChatMessageEntity(string guid)
    {
        var messageE = this.GetEntityWithWorldChatGuid(guid);
        return messageE != null;
    }

    public WorldEntity CreateChatMessageEntity(ChatMsgInChannel chatMsgInCh)
    {
        var messageE = this.GetEntityWithWorldChatGuid(chatMsgInCh.Message.guid);
        // Messages are deduplicated by guid. An existing entity is returned unchanged, and the new
        // message content is not written to it.
        if (messageE != null) return messageE;

        messageE = this.CreateEntity();
        messageE.AddWorldChatGuid(chatMsgInCh.Message.guid);
        messageE.ReplaceWorldChatMessage(chatMsgInCh);

        return messageE;
    }
    
    public double TakeConnTimeToAdd()
    {
        if (this.hasWorldConnTimeToAdd == false) return 0;

        // Moves the accumulated time into the pending total and resets it. For example, to-add 30
        // and pending 10 returns 30 and leaves 0 and 40. The pending component must exist whenever
        // the to-add component does.
        var resDeted = this.worldConnTimeToAdd.Value;
        this.ReplaceWorldConnTimeToAdd(0);

        this.ReplaceWorldConnTimeNetPend(this.worldConnTimeNetPend.Value + resDeted);

        return resDeted;
    }

    public WorldEntity GetCOInstEntity(string openID)
    {
        var entity = this.GetEntityWithWorldContOpenOpenID(openID);
        if (entity == null)
        {
            // New instance entities start with play count 0; GetContOpenPlayCount relies on this
            // and may create the entity as a side effect.
            entity = this.CreateEntity();
            entity.AddWorldContOpenOpenID(openID);
            entity.AddWorldContOpenPlayCount(0);
        }

        return entity;
    }

    public int GetContOpenPlayCount(string openID)
    {
        var coInstE = GetCOInstEntity(openID);
        return coInstE.worldContOpenPlayCount.Value;
    }

    public bool IsEmbassyUnitForRegionPointExist()
    {
        if (Contexts.World.hasWorldVaultUnitForERPs == false)
            return false;

        return (Contexts.World.worldVaultUnitForERPs.Value.Count > 0);
    }

    public int GetEmbassyRegionTotalLevel()
    {
        int totalLevel = 0;
        // Sums the levels of the regions listed in the EmbassyUnitLevelBonus data, creating
        // missing region entities at level 0. A region listed twice is counted twice.
        var dEmbUnitBonuses = Contexts.GameData.GetList<EmbassyUnitLevelBonus>();
        foreach (var tmpD in dEmbUnitBonuses)
        {
            var entity = this.GetEmbassyRegionEntity(tmpD.region);
            totalLevel += entity.worldEmbassyRegionGrowth.Level;
        }
        return totalLevel;
    }

    public int GetEmbassyRegionMaxLevel()
    {
        int maxLevel = 0;
        var dEmbUnitBonuses = Contexts.GameData.GetList<EmbassyUnitLevelBonus>();
        foreach (var tmpD in dEmbUnitBonuses)
        {
            var entity = this.GetEmbassyRegionEntity(tmpD.region);
            // Returns 0 when the bonus list is empty or every listed region is at level 0.
            maxLevel = Math.Max(maxLevel, entity.worldEmbassyRegionGrowth.Level);
        }
        return maxLevel;
    }

    public double GetEmbassyRegionMarketDiscountRate(Region region)
    {
        // An unknown region returns 0 without creating an entity, unlike the other embassy
        // getters.
        var entity = this.GetEntityWithWorldEmbassyRegionRegionID(region.ToString());
        if (entity == null)
        {
            return 0;
        }

        var regLvNow = this.GetEmbassyRegionEntity(region).worldEmbassyRegionGrowth.Level;
        var regLvD = Contexts.GameData.GetEmbassyRegionLevel(region, regLvNow);

        // A missing level record for the current level also gives a rate of 0.
        return regLvD?.marketDiscountRate ?? 0;
    }

    public void PrepareAllEmbassyEntities()
    {
        // Creates a region entity for every Region enum value, NONE included, and a skill entity
        // for every region and skill pair.
        var regionValues = (Region[])Enum.GetValues(typeof(Region));
        foreach (var tmpReg in regionValues)
        {
            this.GetEmbassyRegionEntity(tmpReg);
            var skillValues = (EmbassySkill[])Enum.GetValues(typeof(EmbassySkill));
            foreach (var tmpSkill in skillValues)
            {
                this.GetEmbassySkillEntity(tmpReg, tmpSkill);
            }
        }
    }

    public WorldEntity GetEmbassyRegionEntity(string regionID)
    {
        var entity = this.GetEntityWithWorldEmbassyRegionRegionID(regionID);
        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldEmbassyRegionRegionID(regionID);
            // Growth holds point and level in that order, both starting at 0, and the level-sync
            // data starts as null.
            entity.AddWorldEmbassyRegionGrowth(0, 0);
            entity.AddWorldEmbassyRegionLvSync(null);
        }

        return entity;
    }

    public WorldEntity GetEmbassyRegionEntity(Region region)
    {
        return this.GetEmbassyRegionEntity(region.ToString());
    }

    public WorldEntity GetEmbassySkillEntity(string region, string skill)
    {
        // The lookup key joins region and skill with an underscore, for example "A" and "B" give
        // "A_B". Region and skill are also stored separately for filtering.
        string skillKey = region + "_" + skill;
        var entity = this.GetEntityWithWorldEmbassySkillKey(skillKey);
        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldEmbassySkillKey(skillKey, region, skill);
            entity.AddWorldEmbassySkillLevel(0);
        }

        return entity;
    }

    public WorldEntity GetEmbassySkillEntity(Region region, EmbassySkill skill)
    {
        return GetEmbassySkillEntity(region.ToString(), skill.ToString());
    }

    public int GetEmbassySkillLevelSum(string region)
    {
        // Only skill entities that already exist are summed, so a region whose skills were never
        // created returns 0.
        var entities = Contexts.World.GetGroup(WorldMatcher.WorldEmbassySkillKey).GetEntities();
        int sumOfLevels = 0;
        foreach (var entity in entities)
        {
            if (entity.worldEmbassySkillKey.Region != region)
                continue;

            sumOfLevels += entity.worldEmbassySkillLevel.Value;
        }

        return sumOfLevels;
    }

    public void RemoveEmbassyRegionLvSyncUnitKeepAvailTime(WorldEntity unitE)
    {
        var region = unitE.worldGDUnit.GDUnit.Region;
        var unitGuid = unitE.worldUnitGuid.Value;

        var regionE = this.GetEmbassyRegionEntity(region);
        var sync = regionE.worldEmbassyRegionLvSync.LvSync;
        if (sync == null)
            return;

        // The sync object is edited in place and then passed back to Replace, which fires the
        // replace event that announces the change.
        if (sync.lead == unitGuid)
        {
            sync.lead = null;
            regionE.ReplaceWorldEmbassyRegionLvSync(sync);
        }

        if(sync.follows != null)
        {
            // Only the first follow slot holding this unit's guid is cleared. The slot stays in
            // the list with a null guid rather than being removed.
            var itemF = sync.follows.Find(e => e.guid == unitGuid);
            if(itemF != null)
            {
                itemF.guid = null;
            }

            regionE.ReplaceWorldEmbassyRegionLvSync(sync);
        }
    }

    /// <summary>
    /// <para>region에 해당하는 Embassy의 level에 따른 패시브 이펙트를 검색합니다.</para>
    /// <para>region에 Region.None을 전달하면 모든 region의 Embassy 패시브 이펙트를 검색합니다.</para>
    /// </summary>
    /// <param name="region">Region enum값. region.ToString()을 통해 해당 Region의 EmbassyRegionSkill을 획득합니다.</param>
    /// <param name="effType">PassiveEffectType enum값. 해당 PassiveEffect가 해당 PassiveEffectType을 가지지 않은 경우, 반환값에 포함되지 않습니다. PassiveEffectType.None은 Filter가 없음을 의미합니다.</param>
    /// <param name="contentType">PsvEffContentType enum값. 해당 PassiveEffect가 해당 PsvEffContentType을 가지지 않은 경우, 반환값에 포함되지 않습니다. PsvEffContentType.None은 Filter가 없음을 의미합니다.</param>
    public List<PassiveEffect> GetEmbassyPassiveEffectsActive(Region region,
                                                              PassiveEffectType effType,
                                                              PsvEffContentType contentType)
    {
        List<PassiveEffect> resList = new List<PassiveEffect>();

        // Only existing skill entities are scanned. Each one contributes both its regular and
        // bonus effects active at its current level, before the type and content filters are
        // applied.
        var entities = this.GetGroup(WorldMatcher.WorldEmbassySkillKey).GetEntities();
        foreach (var tmpE in entities)
        {
            var region_id = tmpE.worldEmbassySkillKey.Region;
            if (region != Region.NONE && region_id != region.ToString())
                continue;

            var skill_id = tmpE.worldEmbassySkillKey.Skill;
            var level = tmpE.worldEmbassySkillLevel.Value;
            var dSkillEffActives = Contexts.GameData.GetEmbassyRegionSkillEffectsActive(region_id, skill_id, level).Select(gd => gd.Effect);
            var dSkillEffExActives = Contexts.GameData.GetEmbassyRegionSkillBonusEffectsActive(region_id, skill_id, level).Select(gd => gd.Effect);
            var foundEffs = new List<PassiveEffect>(dSkillEffActives);
            foundEffs.AddRange(dSkillEffExActives);
            foreach(var tmpEff in foundEffs)
            {
                // NULL_VAL and ANY are the values that disable their filter; an effect must pass
                // both filters to be included.
                if(effType == PassiveEffectType.NULL_VAL || tmpEff.PassiveEffectType == effType)
                {
                    if(contentType == PsvEffContentType.ANY || tmpEff.ContentType== contentType)
                    {
                        resList.Add(tmpEff);
                    }
                }
            }
        }

        return resList;
    }

    public void CallEmbassyRegionCheatSetLevel(string regionID, int level, Action<FF.Res.EmbassyCheatSetRegionLevel> cbSuccess)
    {
        var param = new FF.Param.EmbassyCheatSetRegionLevel()
        {
            regionID = regionID,
            level = level,
        };

        Contexts.Start.Server.CallSeqNoAPI<FF.Param.EmbassyCheatSetRegionLevel>("embassy/cheat_setRegionLevel", param,
                                          (l3FuncRes) =>
                                          {
                                              var res = (FuncHelper.FuncResFromL3Res<FF.Res.EmbassyCheatSetRegionLevel>(l3FuncRes));
                                              // On success, general changes are applied first,
                                              // then the returned region growth is written to the
                                              // entity and the callback runs. On failure nothing
                                              // changes locally and the callback is not called.
                                              if (res.IsOK == true)
                                              {
                                                  this.ApplyChanges(res);

                                                  var growthUpdated = res.regionUpdated;
                                                  this.GetEmbassyRegionEntity(regionID)
                                                      .ReplaceWorldEmbassyRegionGrowth(growthUpdated.point, growthUpdated.level);

                                                  cbSuccess.Invoke(res);
                                              }
                                          });
    }

    public void CallEmbassySkillCheatSetLevel(string regionID, string skillID, int level, Action<FF.Res.EmbassyCheatSetSkillLevel> cbSuccess)
    {
        var param = new FF.Param.EmbassyCheatSetSkillLevel()
        {
            regionID = regionID,
            skillID = skillID,
            level = level,
        };

        Contexts.Start.Server.CallSeqNoAPI<FF.Param.EmbassyCheatSetSkillLevel>("embassy/cheat_setSkillLevel", param,
                                          (l3FuncRes) =>
                                          {
                                              var res = (FuncHelper.FuncResFromL3Res<FF.Res.EmbassyCheatSetSkillLevel>(l3FuncRes));
                                              if (res.IsOK == true)
                                              {
                                                  // Works like the region version: the returned skill
                                                  // level is written to that region and skill entity
                                                  // only when the response is OK.
                                                  this.ApplyChanges(res);

                                                  var growthUpdated = res.skillUpdated;
                                                  this.GetEmbassySkillEntity(regionID, skillID)
                                                      .ReplaceWorldEmbassySkillLevel(growthUpdated.level);

                                                  cbSuccess.Invoke(res);
                                              }
                                          });
    }

    /// <summary>
    /// <para>GameData에서만 정보를 읽어옵니다. unlock, unlockIDs 등은 고려하지 않습니다.</para>
    /// <para>해당 eventID 형식의 eventBoard가 GameData에 없으면 null을 반환합니다.</para>
    /// <para>닫힌 이벤트보드에 대해서도 정보를 조회할 수 있습니다.</para>
    /// </summary>
    public EventBoard GetEventBoardData(string eventID)
    {
        // Returns null if the event board does not exist in GameData.
        var ev = Contexts.GameData.Get<EventBoard>(eventID);
        return ev;
    }

    /// <summary>
    /// <para>eventID가 EventBoard에 기술되어 있지 않으면 false를 반환합니다.</para>
    /// </summary>
    public bool IsEventBoardUnlocked(string eventID)
    {
        var dgEv = GetEventBoardData(eventID);
        if (dgEv == null)
            return false;

        // A board with no unlock ID counts as unlocked.
        if (dgEv.HasUnlockID == false)
        {
            return true;
        }

        return this.IsUnlocked(dgEv.unlockID);
    }

    /// <summary>
    /// <para>eventBoard의 close time을 GameBeginDay에 기반하여 계산합니다.</para>
    /// <para>closeType == 2 에서만 유효합니다. closeType != 2 면 0을 반환합니다.</para>
    /// <para>EpochTime (Jan 1, 1970, 0:00) 형식의 초를 반환합니다.</para>
    /// </summary>
    public double GetEventBoardCloseTimeForCloseType2(string eventID)
    {
        var dgEv = GetEventBoardData(eventID);
        if (dgEv == null)
            return 0;

        if (dgEv.closeType != 2)
            return 0;

        // For example, game-begin day 100 with closeValue 7 gives the epoch time at the start of
        // day 107.
        var gameBeginDay = this.GetGameBeginDay();
        var period = dgEv.closeValue; // 순수 기간 days. 더해주면 절대적인 날수.
        return Utils.GetEpochTimeOfDayStart(gameBeginDay + period);
    }

    /// <summary>
    /// <para>GameData에 eventID가 없는 경우와 close된 경우 true를 반환합니다.</para>
    /// <para>ConnAccount EventBoard 이벤트는 예외적으로 항상 true를 반환합니다.</para>
    /// <para>내부적으로 구해지는 Unlock여부와는 상관이 없습니다.</para>
    /// </summary>
    public bool IsEventBoardClosedNow(string eventID)
    {
        // The "AccConn1" board is reported as closed before any data lookup.
        if(eventID == "AccConn1")
        {
            return true;
        }

        var dgEv = GetEventBoardData(eventID);
        if (dgEv == null)
            return true;


        // closeType 0 is always closed, 1 is never closed, and 2 closes at the start of game-begin
        // day plus closeValue. Any other type counts as closed.
        switch (dgEv.closeType)
        {
            case 0:
                return true;

            case 1:
                return false;

            case 2:
                {
                    var currDay = Contexts.Start.GetCurrEpochDay();
                    var gameBeginDay = Contexts.World.GetGameBeginDay();
                    var period = dgEv.closeValue; // 순수 기간 days. 더해주면 절대적인 날수.
                    // With begin day 100 and period 7, day 107 is closed and day 106 is still
                    // open.
                    return gameBeginDay + period <= currDay;
                }

            default: return true;
        }
    }

    /// <summary>
    /// <para>GameData에 해당 EventID가 없거나 close 되는 Event가 아니면 0을 반환합니다.</para>
    /// </summary>
    public int GetEventBoardEndTime(string eventID)
    {
        var dgEv = GetEventBoardData(eventID);
        if (dgEv == null)
            return 0;

        if (dgEv.closeType == 2)
        {
            var currDay = Contexts.Start.GetCurrEpochDay();
            var gameBeginDay = Contexts.World.GetGameBeginDay();
            var period = dgEv.closeValue; // 순수 기간 days. 더해주면 절대적인 날수.
            // Converts the end day straight to seconds, for example (100 + 7) * 86400 = 9244800.
            // The result is returned as an int, not through Utils.GetEpochTimeOfDayStart.
            return (gameBeginDay + period) * 86400;
        }
        else
        {
            return 0;
        }
    }
    // ============================================================
}
