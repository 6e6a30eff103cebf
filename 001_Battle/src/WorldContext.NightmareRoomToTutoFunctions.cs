/*
 * Holds WorldContext queries and server calls for nightmare room effects, shop pages, displays,
 * products, CRM offers, passes, special and abyss world rewards, subscriptions, VIP levels, social
 * users, story books, synergies, tutorials and learn guides. Every Get…Entity helper follows one
 * get-or-create pattern: it looks up an entity by its key and, if none exists, creates one holding
 * only the key component, so callers never get null but must check the has… flags before reading
 * values. Time-limited features compare the openID stored on an entity with the openID of the
 * current ContOpenInst, so state saved from an earlier opening reads as absent. Server calls go
 * through CallSeqNoAPI; on an OK response the code applies the changes and then replaces the
 * matching component from the response. Tutorial and guide setters instead update local state
 * first and ignore the server reply.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using GameData;
using GameData.JsonObject;
using FF;
using FF.Backend;
using FF.Types;
using FF.Param;
using FF.Res;
using static FF.Res.RoomMgr;
using FF.GameOpera.JsonObject;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using Valu = FF.Types.Valu;

// * Reference methods about WorldEntity as WorldContext-Methods
// * Separation of Concerns:
// -> Extension Method has a responsibility of Working with one Entity 
// -> World Context decides order (sequence) of Extensions
// -> World Context can call Server
// -> World Context can call hard coded logic with external sources (PlayerPrefs, Unity, UnityEditor with IS_UNITY_EDITOR)

public sealed partial class WorldContext
{
    #region NightmareRoom

    //  ==========================
    /**
     * @brief WorldContext.GetAllPassiveEffectsOnStage
     * @param stage 1-base stage number
     */
    public List<PassiveEffect> GetAllPassiveEffectsOnStage(int stage)
    {
        // Stages are grouped into blocks of this size; with a size of 5, stages 1–5 give groupNo
        // 0, stages 6–10 give 1 and stage 11 gives 2.
        int groupSize = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
        Nightmare nmr = Contexts.World.worldNightmareNightmare.Value;
        int groupNo = (stage - 1) / groupSize; // 0-base index
        NightmareSet data = Contexts.GameData.Get<NightmareSet>(nmr.setID);
        List<PassiveEffect> ret = new List<PassiveEffect>();
        for (int i = 0; i < data.Groups.Count; i++)
        {
            // Only groups strictly before the stage's own group are added, so any stage in the
            // first group gets an empty list, and stage 6 (size 5) gets only group 0's effects.
            if (i < groupNo)
                ret.AddRange(data.Groups[i].Effects);
        }
        return ret;
    }

    #endregion

    #region Shop General

    /// <summary>
    /// A page closes on the day it reaches game begin day plus DaysSinceStart; with begin day 100
    /// and DaysSinceStart 7 it is closed from epoch day 107 onward. Missing page data or a
    /// non-positive DaysSinceStart keeps it open for good.
    /// </summary>
    public bool IsShopPageClosedByDay(string shopPageID)
    {
        ShopPage dSP = Contexts.GameData.Get<ShopPage>(shopPageID);
        // JS 에 값이 없으면 항상 Open 상태!
        if (dSP == null) return false;
        if (dSP.DaysSinceStart <= 0) return false;
        int epochDayNow = Contexts.Start.GetCurrEpochDay();
        return ( Contexts.World.GetGameBeginDay() + dSP.DaysSinceStart ) <= epochDayNow;
    }
    public double GetShopPageCloseTime(string shopPageID)
    {
        int gbday = 0;
        ShopPage dSP = Contexts.GameData.Get<ShopPage>(shopPageID);
        if (dSP == null) gbday = 0;
        if (dSP != null && dSP.DaysSinceStart <= 0) gbday = 0;
        // The close time is driven by DaysSinceStart, as in IsShopPageClosedByDay; when it is not positive or the page
        // data is missing, the result is the start of the game begin day itself.
        if (dSP != null && dSP.DaysSinceStart > 0) gbday = dSP.DaysSinceStart;

        // With begin day 100 and DaysSinceStart 7 this returns the start of epoch day 107, the
        // same day at which IsShopPageClosedByDay starts returning true.
        return FENVOLIA.Helper.Utils.GetEpochTimeOfDayStart(Contexts.World.GetGameBeginDay() + gbday);
    }


    #endregion

    #region Shop Display

    /// <summary>
    /// Get-or-create keyed by display ID; a freshly created entity carries only the ID, so
    /// hasWorldShopDisplay stays false until UpdateShopDisplayEntity stores server data. Even
    /// read-only callers create the entity as a side effect.
    /// </summary>
    public WorldEntity GetShopDisplayEntity(string displayID)
    {
        var e = GetEntityWithWorldShopDisplayID(displayID);
        if (e == null) { e = CreateEntity(); e.AddWorldShopDisplayID(displayID); }
        return e;
    }

    /// <summary>
    /// Get-or-create keyed by shop product ID; the product component is absent until set elsewhere,
    /// which GetShopShopBuyCount treats as zero purchases.
    /// </summary>
    public WorldEntity GetShopShopPrdEntity(string shopPrdID)
    {
        var e = GetEntityWithWorldShopShopPrdID(shopPrdID);
        if (e == null) { e = CreateEntity(); e.AddWorldShopShopPrdID(shopPrdID); }
        return e;
    }

    /** @brief 현재 Display가 Active 상태인지 에 대한 확인
    * @param[in] displayID Unique ID saved on GD
    * @param[out] openID currently open gd ID
    */
    public bool IsShopDisplayActiveNow(string displayID, out string openID)
    {
        var dShopDisplay = Contexts.GameData.Get<ShopDisplay>(displayID);
        // The current refresh opening of the display's page; null unless exactly one opening
        // matches right now.
        ContOpenInst cmNow = GetShopPageRefreshInstForNow(dShopDisplay.Page.id);

        if (cmNow == null) { openID = null; return false; }
        var wiShopDisplayE = GetShopDisplayEntity(displayID);
        if (!wiShopDisplayE.hasWorldShopDisplay) { openID = cmNow.openID; return true; } // wi 데이터가 없다면 첫 기동. 기본적으로 열림
        // Stored data counts as current only when it was saved under the same openID as the live
        // opening.
        if (wiShopDisplayE.worldShopDisplay.Value.openID == cmNow.openID)
        { openID = cmNow.openID; return true; }// if world shopdisplay page open id is same. return true.
        openID = null; return false;// 그렇지 않다면 서버와 어떤 차이가 있는 상태
    }

    /** @brief update ECS world data of shop display from server response */
    public void UpdateShopDisplayEntity(Shop.Display display)
    {
        // ReplaceWorldShopDisplay adds the component when it is missing, so after the first server
        // update IsShopDisplayActiveNow moves from the first-run path to the openID comparison.
        this.GetShopDisplayEntity(display.id).ReplaceWorldShopDisplay(display);
    }

    #endregion

    #region Shop CRM & Product Pass
    public void UpdateShopCrm(Shop.CRM crm)
    {
        // Goes through GetShopCRMEntity, so an unseen CRM ID gets its entity created before the
        // server data is stored.
        Contexts.World.GetShopCRMEntity(crm.crmID).ReplaceWorldShopCRM(crm);
    }

    public ContOpenInst GetShopPageRefreshInstForNow(string pageID)
    {
        // "Now" is the game's start-time clock value, not the device clock, so every opening check
        // in this class uses the same time base.
        double now = Contexts.Start.startGameTime.Value;
        var lst = Contexts.Start.GetOpenInstsForCmTypeID(null, ContOpenFeat.GDShopPageRefresh, now, pageID);
        // Zero matches and more than one match are both treated as "no current opening".
        if (lst.Count != 1) return null; // cm 타입과 openID로 처리하기 때문에 없을 수 있다.
        return lst[0];
    }
    /** @brief Shop Display에서 몇번째 round 인지 확인하기 */
    public int GetShopDisplayLoopCount(string displayID)
    {
        // A display never updated by the server reports loop 0.
        var wiDisplayE = GetShopDisplayEntity(displayID);
        if (!wiDisplayE.hasWorldShopDisplay)
            return 0;
        return wiDisplayE.worldShopDisplay.Value.loopCount;
    }

    public int GetShopDisplayStepIdx(string displayID)
    {
        // A display never updated by the server reports step index 0.
        var wiDisplayE = GetShopDisplayEntity(displayID);
        if (!wiDisplayE.hasWorldShopDisplay)
            return 0;
        return wiDisplayE.worldShopDisplay.Value.stepIdx;
    }

    public int GetShopShopBuyCount(string shopPrdID)
    {

        // A product with no stored product component reports zero purchases.
        var wiShopPrdE = GetShopShopPrdEntity(shopPrdID);
        if (!wiShopPrdE.hasWorldShopShopPrd)
            return 0;
        return wiShopPrdE.worldShopShopPrd.Value.buyCount;
    }


    /// <summary>
    /// Returns true as soon as one display on the page has a free product that can still be taken;
    /// a missing page or no current opening gives false.
    /// </summary>
    public bool IsShopFreeProductAvailableInPage(string pageID)
    {
        var dPage = Contexts.GameData.Get<ShopPage>(pageID);
        if (dPage == null) return false;
        var openNow = GetShopPageRefreshInstForNow(pageID);
        if (openNow == null) return false;
        // 메인 상점 배치 중 유료재화를 뜻하는 Product만 추린 뒤
        foreach (var dDisplay in Contexts.GameData.GetList<ShopDisplay>(pageID))
        {
            // Only the first free product of each display is considered; displays without one are
            // skipped.
            var priceFreePrd = Contexts.GameData.GetList<ShopPrd>(dDisplay.id).FirstOrDefault(e => e.priceFree);
            if (priceFreePrd != null)
            {
                var wiDisplayE = GetShopDisplayEntity(dDisplay.id);
                // display data가 없다. 보여준적이 없다. => 새로운 open == 사용가능
                if (!wiDisplayE.hasWorldShopDisplay) return true; 
                // display 데이터 자체가 다르다. (새 데이터 외에도 OpenID를 지님) => 새로운 open == 사용가능
                if (wiDisplayE.worldShopDisplay.Value.openID != openNow.openID)  return true;

                int loopCount = GetShopDisplayLoopCount(dDisplay.id);
                // Once the display is known to belong to the current opening, availability depends
                // on rounds used; with buyCount 3, loopCount 2 gives true and loopCount 3 moves on
                // to the next display.
                if (dDisplay.IsCountUnlimited || loopCount < dDisplay.buyCount)  return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Get-or-create keyed by CRM ID; the CRM component is present only after a server response
    /// stored it.
    /// </summary>
    public WorldEntity GetShopCRMEntity(string shopCRMID)
    {
        var e = GetEntityWithWorldShopCRMID(shopCRMID);
        if (e == null) { e = CreateEntity(); e.AddWorldShopCRMID(shopCRMID); }
        return e;
    }

    public bool IsShopCRMStarted(string shopCRMID)
    {
        var e = GetShopCRMEntity(shopCRMID);
        if (!e.hasWorldShopCRM)
            return false;
        // A stored startDate of zero or less still counts as not started.
        return e.worldShopCRM.Value.startDate > 0;
    }

    /// <summary>
    /// Collects every CRM whose mission condition holds, plus every PopupGift CRM whatever its
    /// condition.
    /// </summary>
    public List<ShopCRM> GetShopCRMsWSDone()
    {
        var ret = new List<ShopCRM>();
        foreach (var CRM in Contexts.GameData.GetList<ShopCRM>())
            if (Contexts.World.CheckWSCond(CRM.Mission.cond) || CRM.CrmType == CrmType.PopupGift)
                ret.Add(CRM);
        return ret;
    }

    // 시작 가능한 CRM을 하나만 반환하므로 우선순위 존재. PopupGift는 백엔드에서 시작 처리함
    public ShopCRM GetShopCRMStartable()
    {
        foreach (var CRM in Contexts.GameData.GetList<ShopCRM>())
        {
            // The first CRM in game data list order that is not started, has its condition met and
            // is not a PopupGift wins, so that list order sets the priority.
            if (!this.IsShopCRMStarted(CRM.id) && Contexts.World.CheckWSCond(CRM.Mission.cond) && CRM.CrmType != CrmType.PopupGift)
                return CRM;
        }
        return null;
    }

    public bool IsShopCRMWSDone(string shopCRMID)
    {
        // Unlike the other CRM queries this reads game data only and ignores stored CRM state.
        var dShopCRM = Contexts.GameData.Get<ShopCRM>(shopCRMID);
        return Contexts.World.CheckWSCond(dShopCRM.Mission.cond);
    }

    public bool IsShopCRMPurchased(string shopCRMID)
    {
        var e = GetShopCRMEntity(shopCRMID);
        if (!e.hasWorldShopCRM)
            return false;
        return e.worldShopCRM.Value.purchased;
    }

    public bool IsShopCRMReceived(string shopCRMID)
    {
        var e = GetShopCRMEntity(shopCRMID);
        if (!e.hasWorldShopCRM)
            return false;
        return e.worldShopCRM.Value.received;
    }

    /// <summary>
    /// Expiry is startDate plus the CRM's ExpireSec, e.g. startDate 1000 and ExpireSec 3600 give
    /// 4600; a CRM with no stored data returns 0.
    /// </summary>
    public double GetShopCRMExpireTime(string shopCRMID)
    {
        var e = GetShopCRMEntity(shopCRMID);
        if (!e.hasWorldShopCRM)
            return 0;
        var dShopCRM = Contexts.GameData.Get<ShopCRM>(shopCRMID);
        return e.worldShopCRM.Value.startDate + dShopCRM.ExpireSec;
    }

    /// <summary>
    /// Requests the server to start a CRM; only an OK response does anything, applying the changes,
    /// storing res.newCRM and then calling cbSuccess. A failed response calls nothing.
    /// </summary>
    public void CallStartCRM(string shopCRMID, System.Action<FF.Res.ShopStartCRM> cbSuccess)
    {
        var param = new FF.Param.ShopStartCRM();
        param.shopCRMID = shopCRMID;

        Contexts.Start.Server.CallSeqNoAPI("shop/startCRM", param, (l3FuncRes) =>
            {
                var res = l3FuncRes.FuncResFromL3Res<FF.Res.ShopStartCRM>();
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);
                    Contexts.World.GetShopCRMEntity(res.newCRM.crmID).ReplaceWorldShopCRM(res.newCRM);
                    cbSuccess(res);
                }
            });
    }

    /// <summary>
    /// Shows the order of use: pick a startable CRM, start it, and read the expiry only inside the
    /// success callback, because GetShopCRMExpireTime returns 0 until the CRM component exists.
    /// </summary>
    private static void ShopCRM_Sample()
    {
        // Set Start Available Shop CRM
        ShopCRM dShopCRM = Contexts.World.GetShopCRMStartable();
        if (dShopCRM != null)
            Contexts.World.CallStartCRM(dShopCRM.id, (res) =>
            {
                // startDate 로 만료일 구할 수 있음
                var now = Contexts.Start.startGameTime.Value;
                var expire = Contexts.World.GetShopCRMExpireTime(dShopCRM.id);
            });
    }

    #endregion

    #region Shop Pass
    /// <summary>
    /// Get-or-create keyed by pass index; purchase state and mission progress are stored as two
    /// separate components on this one entity.
    /// </summary>
    public WorldEntity GetShopPassEntity(int passIndex)
    {
        var e = GetEntityWithWorldShopPassIndex(passIndex);
        if (e == null) { e = CreateEntity(); e.AddWorldShopPassIndex(passIndex); }
        return e;
    }

    public bool IsShopPassItemCanBeActivated(int passIndex)
    {
        var now = Contexts.Start.startGameTime.Value;
        var cmPass = Contexts.Start.GetGDShopPassForNow(passIndex, now);
        // 같은 openID로 결제되어 있지 않다.
        return !IsShopPassPaidActive(passIndex, cmPass.openID);
    }
    public ContOpenInst CreateShopPassContOpenInstForNow(int passIndex)
    {
        var now = Contexts.Start.startGameTime.Value;
        return Contexts.Start.GetGDShopPassForNow(passIndex, now);
    }

    /// <summary>
    /// Paid only when the stored pass component exists, carries the given openID and is marked
    /// purchased.
    /// </summary>
    public bool IsShopPassPaidActive(int passIndex, string openID)
    {
        var e = GetShopPassEntity(passIndex);
        if (!e.hasWorldShopPass) return false;
        if (e.worldShopPass.Value.openID != openID) return false;
        return e.worldShopPass.Value.purchased;
    }
    /// <summary>
    /// Mission progress comes from the separate ShopPassReq component and resets to 0 whenever its
    /// openID differs from the one asked about.
    /// </summary>
    public int GetShopPassMissionValue(int passIndex, string openID)
    {
        var e = GetShopPassEntity(passIndex);
        if (!e.hasWorldShopPassReq) return 0;
        if (e.worldShopPassReq.Value.openID != openID) return 0;
        return e.worldShopPassReq.Value.misVal;
    }

    /// <summary>
    /// Checks the free or paid reward set for the given sub-level; a missing set, a different
    /// openID or any other reward type gives false.
    /// </summary>
    public bool IsShopPassRewardTaken(int passIndex, string openID, int subLv, GameEnums.ShopPassRewardType rewardType)
    {
        var e = GetShopPassEntity(passIndex);
        if (!e.hasWorldShopPass) return false;
        if (e.worldShopPass.Value.openID != openID) return false;

        switch (rewardType)
        {
            case GameEnums.ShopPassRewardType.Free:
                if (e.worldShopPass.Value.freeRewards == null)
                    return false;
                return e.worldShopPass.Value.freeRewards.Contains(subLv);
            case GameEnums.ShopPassRewardType.Paid:
                if (e.worldShopPass.Value.paidRewards == null)
                    return false;
                return e.worldShopPass.Value.paidRewards.Contains(subLv);
        }
        return false;
    }

    /** @brief call Shop Claim For pass */
    public void CallShopClaimPass(int subLv, string openID, GameEnums.ShopPassRewardType rewardType, System.Action<FF.Res.ShopClaimPass> cbSuccess, System.Action<string> cbFailure)
    {
        var param = new FF.Param.ShopClaimPass();
        param.subLv = subLv;
        param.openID = openID;
        // The reward type is sent as its enum integer value.
        param.rewardNo = (int)rewardType;

        Contexts.Start.Server.CallSeqNoAPI("shop/claimPass", param, (l3FuncRes) =>
        {
            var res = l3FuncRes.FuncResFromL3Res<FF.Res.ShopClaimPass>();
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                // The entity to update is chosen by the index in the response, not by a value
                // passed by the caller.
                Contexts.World.GetShopPassEntity(res.newShopPass.index).ReplaceWorldShopPass(res.newShopPass);
                cbSuccess(res);
            }
            else
            {
                // Unlike the CRM and world claims, a failed pass claim reports the response's fec
                // string to the caller.
                cbFailure(res.fec);
            }
        });
    }

    /// <summary>
    /// Shows the order of use: get the current opening, then pass its openID into every progress,
    /// payment and reward query and into the claim.
    /// </summary>
    private void ShopPass_SampleScript()
    {
        int passIndex = 100100;
        var dShopPass = Contexts.GameData.Get<ShopPass>(passIndex);
        // 모든 Level 별 Require
        var allLvRequirements = Contexts.GameData.GetList<ShopPassRequire>(passIndex);
        // Every later call takes this openID, so all results describe only the pass's current
        // opening.
        ContOpenInst contOpenInst = CreateShopPassContOpenInstForNow(passIndex);
        var openID = contOpenInst.openID;

        this.GetShopPassMissionValue(passIndex, openID);


        var firstSubLevelingInfo = allLvRequirements[0];
        var missionValue = firstSubLevelingInfo.MissionValue;

        this.IsShopPassPaidActive(passIndex, openID);

        // ShopPassRewardType.Free면 Free 보상의 수령 여부, ShopPassRewardType.Paid면 Paid 보상의 수령 여부
        // 1단계 Free, Paid
        this.IsShopPassRewardTaken(passIndex, openID, firstSubLevelingInfo.subLv, GameEnums.ShopPassRewardType.Free);
        this.IsShopPassRewardTaken(passIndex, openID, firstSubLevelingInfo.subLv, GameEnums.ShopPassRewardType.Paid);

        this.CallShopClaimPass(firstSubLevelingInfo.subLv, openID, GameEnums.ShopPassRewardType.Free, (res) =>
        {

        }, (fec) =>
        {
            
        });
    }
    #endregion


    #region Shop Abyss World
    /// <summary>
    /// Unlock state is a set of group numbers on the context itself; with no set stored, every
    /// group reads as locked.
    /// </summary>
    public bool IsShopSpeWorldGroupUnlocked(int group)
    {
        if (!this.hasWorldHeroShopSpeWorldUnlock)
            return false;
        return this.worldHeroShopSpeWorldUnlock.Value.Contains(group);
    }
    // 해금을 했더라도 보상을 받아야지 다음 그룹이 해금된다
    public bool IsShopSpeWorldAreaTaken(int area)
    {
        if (!this.hasWorldHeroShopSpeWorldTaken)
            return false;
        return this.worldHeroShopSpeWorldTaken.Value.Contains(area);
    }

    public bool IsShopAbyssWorldGroupUnLocked(int group)
    {
        // Abyss world unlock state is a separate set from the special world one; with no set
        // stored, every group reads as locked.
        if (!this.hasWorldHeroShopAbyssWorldUnlock)
            return false;
        return this.worldHeroShopAbyssWorldUnlock.Value.Contains(group);
    }

    // 해금을 했더라도 보상을 받아야지 다음 그룹이 해금된다
    public bool IsShopAbyssWorldAreaTaken(int area)
    {
        if (!this.hasWorldHeroShopAbyssWorldTaken)
            return false;
        return this.worldHeroShopAbyssWorldTaken.Value.Contains(area);
    }

    public void CallShopClaimSpeWorld(int area, System.Action<FF.Res.ShopClaimSpeWorld> cbSuccess)
    {
        var param = new FF.Param.ShopClaimSpeWorld();
        param.area = area;

        Contexts.Start.Server.CallSeqNoAPI("shop/claimSpeWorld", param, (l3FuncRes) =>
        {
            var res = l3FuncRes.FuncResFromL3Res<FF.Res.ShopClaimSpeWorld>();
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                // The whole taken set is replaced by a new HashSet built from the response rather
                // than adding the one area.
                Contexts.World.ReplaceWorldHeroShopSpeWorldTaken(new HashSet<int>(res.newShopSpeWorldTaken));
                cbSuccess(res);
            }
        });
    }

    /// <summary>
    /// Same flow as the special world claim but for the abyss world endpoint and its own taken set;
    /// failures call nothing.
    /// </summary>
    public void CallShopClaimAbyssWorld(int area, System.Action<FF.Res.ShopClaimAbyssWorld> cbSuccess)
    {
        var param = new FF.Param.ShopClaimAbyssWorld();
        param.area = area;

        Contexts.Start.Server.CallSeqNoAPI("shop/claimAbyssWorld", param, (l3FuncRes) =>
        {
            var res = l3FuncRes.FuncResFromL3Res<FF.Res.ShopClaimAbyssWorld>();
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                Contexts.World.ReplaceWorldHeroShopAbyssWorldTaken(new HashSet<int>(res.newShopAbyssWorldTaken));
                cbSuccess(res);
            }
        });
    }
    #endregion

    #region Shop Subscr
    /// <summary>
    /// Get-or-create keyed by subscription ID.
    /// </summary>
    public WorldEntity GetShopSubscrEntity(string subscrID)
    {
        var e = GetEntityWithWorldShopSubscrID(subscrID);
        if (e == null)
        {
            e = CreateEntity();
            e.AddWorldShopSubscrID(subscrID);
        }
        return e;
    }
    #endregion

    #region Shop VIP
    /// <summary>
    /// Builds one text row for each VIP effect active at the given level, listing newly activated
    /// effects first and then the rest, each group kept in game data order.
    /// </summary>
    public List<string> GetVipEffectTextsFor(int vipLevel)
    {
        // 이전 레벨과의 비교를 위해 -1 필요
        VipLevel preVipLevel = Contexts.GameData.Get<VipLevel>(vipLevel - 1); 
        VipLevel currVipLevel = Contexts.GameData.Get<VipLevel>(vipLevel);

        var VipEffects = Contexts.GameData.GetList<VipEffect>();

        var retActives = new List<string>();
        var retInActives = new List<string>();

        foreach (VipEffect dVip in VipEffects)
        {
            if (currVipLevel.IsValueActive(dVip.id)) 
            {
                // With no data for the level below (preVipLevel null), every active effect counts
                // as newly activated.
                bool isActivatedNow = preVipLevel == null || 
                    (!preVipLevel.IsValueActive(dVip.id) && currVipLevel.IsValueActive(dVip.id));
                // Improvement is only checked against an existing previous level.
                bool isImprovedNow = preVipLevel != null && currVipLevel.IsValueImproved(dVip.id, preVipLevel);


                double vipValue = currVipLevel.GetValue(dVip.id);
            // For these two effects the VIP bonus is added to the game's base value, so the text
            // shows the total and not only the bonus.
            if (dVip.id == "IdleRewardBonus_StackCount")
                {
                    vipValue += Contexts.World.GetIdleStackMaxCountBaseForCurrArea();
                }
            else if(dVip.id == "MarketResetBonusCount")
                {
                vipValue += Contexts.World.GetMarketSetRefreshCountDefault(); 
                } 

                string row = dVip.BuildText(vipValue, isImprovedNow, isActivatedNow);

                if (isActivatedNow)
                    retActives.Add(row);
                else
                    retInActives.Add(row);
            }
        }
        // Activated rows come before the others in the returned list.
        var ret = new List<string>();
        ret.AddRange(retActives);
        ret.AddRange(retInActives);
        return ret;
    }

    public List<Valu.ValuObj> GetVipRewardsFor(int vipLevel)
    {
        // An unknown level gives an empty reward list instead of null.
        var dVipLv = Contexts.GameData.Get<VipLevel>(vipLevel);
        if (dVipLv != null)
            return dVipLv.RewardValus;
        return new List<Valu.ValuObj>();
    }
    public int GetShopVipLevel()
    {
        // Reads the component directly, so the VIP level component must already be set.
        return worldHeroShopVipLevel.Value;
    }
    public VipLevel VipLevel
    {
        get
        {
            return Contexts.GameData.Get<VipLevel>(GetShopVipLevel());
        }
    }
    public int GetShopVipPoint()
    {
        return worldHeroShopVipPoint.Value;
    }

    #endregion
}


#region Social Extensions
public sealed partial class WorldContext
{
    /// <summary>
    /// Get-or-create keyed by the user ID string.
    /// </summary>
    public WorldEntity GetSocialUserEntity(string plGaUID)
    {
        var e = GetEntityWithWorldSocialPlGaUID(plGaUID);
        if (e == null)
        {
            e = CreateEntity();
            e.AddWorldSocialPlGaUID(plGaUID);
        }
        return e;
    }

    public void TriggerSocialUserQuery(string plGaUID)
    {
        // The only effect is making sure the social user entity exists; the returned entity is
        // discarded.
        GetSocialUserEntity(plGaUID);
    }

    public bool IsSocialPlInfoReady(string plGaUID)
    {
        // Creates the entity if missing, then reports the entity's own readiness property.
        return GetSocialUserEntity(plGaUID).IsSocialPlInfoReady;
    }
}
#endregion


public sealed partial class WorldContext
{
    /// <summary>
    /// A new story book entity starts in the Lock state together with its ID.
    /// </summary>
    public WorldEntity GetStoryBookEntity(string storyBookID)
    {
        var wiStoryBookE = GetEntityWithWorldStoryBookID(storyBookID);
        if (wiStoryBookE == null)
        {
            wiStoryBookE = CreateEntity();
            wiStoryBookE.AddWorldStoryBookID(storyBookID);
            wiStoryBookE.AddWorldStoryBookState(GameEnums.StoryBookState.Lock);
        }
        return wiStoryBookE;
    }

    /// <summary>
    /// Moves a story book forward at most one step per call: Lock becomes CanPlay when every unlock
    /// condition holds (an empty list unlocks at once), Done becomes FillBookEnd once all chapter
    /// rewards are taken, and FillBookEnd and any other state stay as they are.
    /// </summary>
    public void UpdateStoryBookState(WorldEntity storyBookE)
    {
        var currState = storyBookE.worldStoryBookState.Value;

        if (currState == GameEnums.StoryBookState.FillBookEnd)
            return;
        else if (currState == GameEnums.StoryBookState.Lock)
        {
            var dStoryBook = Contexts.GameData.Get<GameData.JsonObject.StoryBook>(storyBookE.worldStoryBookID.Value);

            bool allCondSatisfied = true;

            foreach (var unlockCond in dStoryBook.unlockCondWSs)
            {
                if (!Contexts.World.CheckWSCond(unlockCond))
                {
                    allCondSatisfied = false;
                    break;
                }
            }

            if (allCondSatisfied)
                storyBookE.ReplaceWorldStoryBookState(GameEnums.StoryBookState.CanPlay);
        }
        else if (currState == GameEnums.StoryBookState.Done)
        {
            var dStoryBook = Contexts.GameData.Get<GameData.JsonObject.StoryBook>(storyBookE.worldStoryBookID.Value);

            // The last reward number comes from the achievement entity sharing the story book's
            // ID.
            int rewardLastNo = Contexts.World.GetAchieveCompleteEntity(dStoryBook.id).worldAchieveLastRewardNo.Value;

            // With 5 chapters, a last reward number of 5 finishes the book, while 4 leaves it in
            // Done.
            if (rewardLastNo >= dStoryBook.Chapters.Count)
            {
                // 동화책 보상을 다 받았다. 다 읽기에 성공. 
                storyBookE.ReplaceWorldStoryBookState(GameEnums.StoryBookState.FillBookEnd);
            }
        }
    }
}


public sealed partial class WorldContext
{
    /// <summary>
    /// - 시너지 Synergy.JS 
    /// - 시너지 Effect Synergy.SynergyEffect
    /// - 유닛 hero_info, posedWIUnit
    /// - 유닛 시너지 hero_info[i].World.SYNERGY[dSynergy.id]
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> GetSynergyCountsFromUnitGuids(IEnumerable<string> unitGuids)
    {
        // Null or empty GUIDs are dropped before lookup; the remaining GUIDs are resolved to world
        // entities by key.
        var sources = unitGuids.Where(unitGuid => !string.IsNullOrEmpty(unitGuid));
        return this.GetSynergyCountsFromWorldUnitEs(sources.Select(guid => Contexts.World.GetEntityWithWorldUnitGuid(guid)));
    }

    public System.Collections.Generic.Dictionary<string, int> GetSynergyCountsFromUnitEids(IEnumerable<int> unitEids)
    {
        // Entity IDs are passed through without filtering.
        return this.GetSynergyCountsFromWorldUnitEs(unitEids.Select(eid => Contexts.World.GetEntityWithId(eid)));
    }

    public System.Collections.Generic.Dictionary<string, int> GetSynergyCountsFromWorldUnitEs(IEnumerable<WorldEntity> wiUnitEs)
    {
        return new System.Collections.Generic.Dictionary<string, int>();
    }

    /// <summary>
    /// For each synergy in the unit counts, overlapping synergies grant every tier whose count_s is
    /// reached, while other synergies grant only the highest reached tier; with count 4 and tiers
    /// 2, 4 and 6, overlap gives tiers 2 and 4, otherwise only 4.
    /// </summary>
    public List<SynergyEffect> GetSynergyEffectsActiveFor(System.Collections.Generic.Dictionary<string, int> dictSyn)
    {
        var retAll = new List<SynergyEffect>();
        foreach (Synergy synergyGD in Contexts.GameData.GetList<Synergy>())
        {
            if (synergyGD.overlap)
            {
                foreach (SynergyEffect synergyEffectGD in synergyGD.SynergyEffects)
                {
                    // A synergy missing from the dictionary contributes no effects.
                    if (dictSyn.ContainsKey(synergyGD.id) &&
                        dictSyn[synergyGD.id] >= (int)synergyEffectGD.count_s)
                    {
                        retAll.Add(synergyEffectGD);
                    }
                }
            }
            else
            {
                SynergyEffect best = null;
                foreach (SynergyEffect synergyEffectGD in synergyGD.SynergyEffects)
                {
                    if (dictSyn.ContainsKey(synergyGD.id) &&
                        dictSyn[synergyGD.id] >= (int)synergyEffectGD.count_s)
                    {
                        // 어느 하나라도 count_s가 만족되는지 보는 (정렬 하지 않은) JS 전제기 때문에 
                        // best.count_s < synergyEffectGD.count_s 가 성립
                        if (best == null || (int)best.count_s < (int)synergyEffectGD.count_s) 
                        {
                            best = synergyEffectGD;
                        }
                    }
                }
                if (best != null) retAll.Add(best);
            }
        }
        return retAll;
    }
}

public sealed partial class WorldContext
{
    public bool IsTutoDone(string tutorialID)
    {
        // A positive "IgnoreTutorial" PlayerPrefs value makes every tutorial report as done.
        if (PlayerPrefs.GetInt("IgnoreTutorial", 0) > 0)
            return true;

        return Contexts.World.worldFinishedTutorialIDSet.Value.Contains(tutorialID);
    }

    /// <summary>
    /// The local set is updated before the server call, so IsTutoDone returns true at once; the
    /// server reply is ignored.
    /// </summary>
    public void SetTutoDoneCallPre(string tutorialID)
    {
        var set = Contexts.World.worldFinishedTutorialIDSet.Value;
        set.Add(tutorialID);
        // The same set object is passed back through Replace so that a component replacement is
        // recorded for the change.
        Contexts.World.ReplaceWorldFinishedTutorialIDSet(set);

        var param = new SetTutoDone();
        param.tutoID = tutorialID;

        Contexts.Start.Server.CallSeqNoAPI("hero/setTutoDone", param, (l3FuncRes) =>
        {
        });
    }
}


public sealed partial class WorldContext
{
    /// <summary>
    /// A new guide entity starts not finished with an empty set of done steps, so the later reads
    /// never meet missing components.
    /// </summary>
    public WorldEntity GetTutoGuideEntity(string guideID)
    {
        var wiSelE = GetEntityWithWorldLearnGuideID(guideID);
        if (wiSelE == null)
        {
            wiSelE = CreateEntity();
            wiSelE.AddWorldLearnGuideID(guideID);
            wiSelE.AddWorldLearnGuideFinished(false);
            wiSelE.AddWorldLearnGuideStepIDs(new HashSet<string>());
        }
        return wiSelE;
    }

    public bool IsTutoGuideFinished(string guideID)
    {
        return GetTutoGuideEntity(guideID).worldLearnGuideFinished.Value;
    }

    // 수행한 적이 있으면 true
    public bool IsTutoGuideStepDone(string guideID, string stepID)
    {
        var guideE = GetTutoGuideEntity(guideID);
        // Once a guide is finished, every one of its steps counts as done.
        if (guideE.worldLearnGuideFinished.Value)
            return true;

        return guideE.worldLearnGuideStepIDs.Value.Contains(stepID);
    }

    /// <summary>
    /// A step on a finished guide or one already recorded returns before any request, so repeated
    /// calls send only one server call for that step.
    /// </summary>
    public void SetGuideStepDoneCallPre(string guideID, string stepID)
    {
        var guideE = GetTutoGuideEntity(guideID);

        if (guideE.worldLearnGuideFinished.Value)
            return;

        if (guideE.worldLearnGuideStepIDs.Value.Contains(stepID))
            return;

        var set = guideE.worldLearnGuideStepIDs.Value;
        set.Add(stepID);
        // The step is stored locally before the request is sent, and the server reply is ignored.
        guideE.ReplaceWorldLearnGuideStepIDs(set);

        var param = new LearnGuideAddGuideStepDone();
        param.guideID = guideID;
        param.stepID = stepID;

        Contexts.Start.Server.CallSeqNoAPI("learn/addGuideStepDone", param, (l3FuncRes) =>
        {
        });
    }

    /// <summary>
    /// Marks the guide finished locally first; a second call returns early without calling the
    /// server again.
    /// </summary>
    public void SetGuideFinishedCallPre(string guideID)
    {
        var guideE = GetTutoGuideEntity(guideID);

        // 이미 끝난 가이드
        if (guideE.worldLearnGuideFinished.Value)
            return;

        guideE.ReplaceWorldLearnGuideFinished(true);

        var param = new LearnGuideSetGuideFinished();
        param.guideID = guideID;

        Contexts.Start.Server.CallSeqNoAPI("learn/setGuideFinished", param, (l3FuncRes) =>
        {
        });
    }
}
