/*
 * After a server response, WorldContext applies the world-instance changes and then writes game
 * logs derived from that response. ApplyChanges emits a char_create and char_delete pair for each
 * unit whose addedRes carries a valid replacedValuObj. It also logs each currency and item
 * pre-change, passing currency changes to SendCrnGameLog. The two Validate methods compare a
 * client-side expected delta with the matching server pre-change. Any PreChangeException they
 * raise is caught inside the method itself, so callers see no result. CurrAsmtState bundles an
 * asmtState with a current and a maximum count.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.GameLog;
using FF.GameLog.LogData;
using FF.GameLog.LogData.valu;
using FF.GameOpera.JsonObject;
using FF.Param;
using FF.Res;
using FF.Types;
using GameData.JsonObject;
using FENVOLIA.Backend;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using World;
using GameLog = FF.GameLog;
using ShopGachaV4 = FF.Res.ShopGachaV4;
using AddObjRes = FF.Res.AddValuBase.AddedRes;

public sealed partial class WorldContext : IUnlockState
{
    /// <summary>
    /// 遞額 Response 時，連動做會影響到的資料修改
    /// 例如，遞額完順便修改『圖鑑解鎖狀態』
    /// 
    /// 這個會套用 res.wiChanges 與下面的 res.addValuResults 做 Log
    /// </summary>
    /// <param name="res"></param>
    public void ApplyChanges(FF.FuncResBase res)
    {
        // Without the world-instance service component, nothing is applied or logged.
        if (!hasWorldWorldInstService)
            return;

        WorldInstServiceComponent wiService = worldWorldInstService;

        // Changes are applied before any logging, so the item count read further down is the value
        // after this apply.
        wiService.instance.ApplyChanges(res.wiChanges);

        // 處理 CharDelete 遊戲記錄回報
        var addValuResults = new List<AddValuResult>();
        // Only these two response types carry addValuResults; for any other type the list stays
        // empty and the loop does nothing.
        if (res is FuncResWithAddValuRes)
            addValuResults = ((FuncResWithAddValuRes)res).addValuResults;
        else if (res is ShopGachaV4)
            addValuResults = ((ShopGachaV4)res).addValuResults;

        foreach (var addValuResult in addValuResults)
        {
            if (addValuResult.valuObj.Category != FF.Types.Valu.Category.UNT) continue; // 只處理神姬

            // A unit is logged as auto-decomposed only when addedRes exists and holds a valid
            // replacedValuObj.
            AddObjRes addObjRes = addValuResult.addedRes;
            if (addObjRes == null) continue;
            if (addObjRes.replacedValuObj == null) continue;
            if (addObjRes.replacedValuObj.IsValid == false) continue;

            GameData.JsonObject.Unit unit = Contexts.GameData.GetUnit(addValuResult.valuObj.UNT.unitID);

            // char_create     -- 抽中時回報
            // char_delete     -- 分解時回報
            GameLog.GameLog.Log(new char_create(unit, addValuResult.logData), false);

            // The deletion log carries the unit, the reward it was replaced by, and the rsn from
            // the same logData used for the create log.
            char_delete charDelRsnData = new char_delete(char_delete.DELETE_TYPE.AutoDecompose);
            charDelRsnData.AddCharData(unit);
            charDelRsnData.AddRewardData(addValuResult.addedRes.replacedValuObj);
            charDelRsnData.SetRsn(addValuResult.logData.rsn);
            GameLog.GameLog.Log(charDelRsnData, false);
        }

        // 送遊戲記錄
        foreach (WIChange preWIC in res.preWICs)
        {
            // keys[0] selects the kind of change and keys[1] names the currency or item;
            // pre-changes of any other kind are not logged.
            string wiType = preWIC.keys[0];
            switch (wiType)
            {
                case "currency":
                    {
                        CrnType crnT;
                        // If parsing fails, crnT keeps the enum's default value and the log is
                        // still sent with it.
                        Enum.TryParse<CrnType>(preWIC.keys[1], false, out crnT);
                        SendCrnGameLog(crnT, preWIC);
                    }
                    break;

                case "item":
                    {
                        string itemID = preWIC.keys[1];
                        Item itemRaw = Contexts.GameData.Get<Item>(itemID);

                        int afterCntTmp = GetItemEntity(itemID).worldInvenItemCount.Value;
                        int afterCnt = afterCntTmp + preWIC.deltaItem.delta;
                        // The item log uses the category cast to int, the delta, and
                        // deltaItem.item.now.
                        GameLog.GameLog.Log(new item((int)itemRaw.Category, itemID, preWIC.deltaItem.delta, preWIC.deltaItem.item.now, preWIC.logData), false);
                    }
                    break;
            }
        }


    }

    /// <summary>
    /// Only currency entries are counted, and preChangeIdx is zero-based among them. For example,
    /// with preWICs [currency, item, currency] and preChangeIdx 1, the first currency moves idx to
    /// 1, the item is skipped by type, and the second currency is checked. If no entry matches, the
    /// method returns quietly.
    /// </summary>
    public void ValidatePreChangeCurrencyDelta(FF.FuncResBase res,
        CrnType crnT, long preCrnDelta,
        int preChangeIdx = 0)
    {
        try
        {
            int idx = 0;
            foreach (WIChange preWIC in res.preWICs)
            {
                string wiType = preWIC.keys[0];

                if (wiType != "currency") continue;

                if (idx != preChangeIdx)
                {
                    idx++;
                    continue;
                }

                if (preWIC.keys.Count < 2)
                    throw new PreChangeException($"PreChange result keys invalid: {preWIC.keys}");


                CrnType svrCrnType;
                // This check only requires keys[1] to parse as a CrnType.
                if (!Enum.TryParse<CrnType>(preWIC.keys[1], out svrCrnType))
                    throw new PreChangeException($"PreChange mismatch: {crnT} != {svrCrnType}");

                if (!preCrnDelta.Equals(preWIC.deltaCrn.delta))
                    throw new PreChangeException($"PreChange mismatch: currency/{crnT} cli={preCrnDelta}, svr={preWIC.deltaCrn.delta}");
                break;
            }
        }
        catch (PreChangeException)
        {
        }
    }

    /// <summary>
    /// Works the same way as the currency version, but counts only item entries and compares the
    /// item ID exactly before comparing the delta.
    /// </summary>
    public void ValidatePreChangeItemDelta(FF.FuncResBase res,
        string itemID, int preDeltaValue,
        int preChangeIdx = 0)
    {
        try
        {
            int idx = 0;
            foreach (WIChange preWIC in res.preWICs)
            {
                string wiType = preWIC.keys[0];

                if (wiType != "item") continue;

                if (idx != preChangeIdx)
                {
                    idx++;
                    continue;
                }

                if (preWIC.keys.Count < 2)
                    throw new PreChangeException($"PreChange result keys invalid: {preWIC.keys}");

                string svrItemID = preWIC.keys[1];

                if (!itemID.Equals(svrItemID))
                    throw new PreChangeException("PreChange mismatch: " + itemID + " != " + svrItemID);

                if (!preDeltaValue.Equals(preWIC.deltaItem.delta))
                    throw new PreChangeException($"PreChange mismatch: item/{itemID} cli={preDeltaValue}, svr={preWIC.deltaItem.delta}");
                break;
            }
        }
        catch (PreChangeException)
        {
        }
    }

    public void SendCrnGameLog(CrnType crnT, WIChange wiChange)
    {
        WIChange.DeltaCrn deltaCrn = wiChange.deltaCrn;
        long crnPreCount = deltaCrn.crn.now;
        long delta = deltaCrn.delta;

        switch (crnT)
        {
            // 0-買消耗
            // Composed of both gem and gemF, but code send up by gemF
            case CrnType.diamond:
                {
                    // skipLog suppresses logging only for diamond and GemF; gold and all other
                    // currencies are always logged.
                    if (wiChange.skipLog) return;
                    int gemFPreCnt = wiChange.ValInt32;
                    // crn.now is treated as the combined count and ValInt32 as the GemF part. For
                    // example, now 150 and ValInt32 40 give a gem count of 110 and a GemF count of
                    // 40.
                    long gemPreCnt = (crnPreCount - gemFPreCnt);
                    GameLog.GameLog.Log(new common_gem(delta, gemPreCnt, 0, gemFPreCnt, wiChange.logData), false);
                }
                break;
            // 0-買儲值
            case CrnType.GemF:
                {
                    if (wiChange.skipLog) return;
                    int gemFPreCnt = wiChange.ValInt32;
                    // For example, ValInt32 150 and crn.now 40 give 110, which is passed as the
                    // second argument.
                    long gemDelta = gemFPreCnt - crnPreCount;
                    GameLog.GameLog.Log(new common_gem(0, gemDelta, delta, crnPreCount, wiChange.logData), false);
                }
                break;
            // 遊戲幣
            case CrnType.gold:
                {
                    GameLog.GameLog.Log(new common_gamemoney(delta, crnPreCount, wiChange.logData), false);
                }
                break;
            default:
                {
                    // Any currency without its own case is logged as money together with its type.
                    GameLog.GameLog.Log(new money(crnT, delta, crnPreCount, wiChange.logData), false);
                }
                break;
        }
    }

    // ====================================================================================================
    // response 的處理
    // ====================================================================================================

    public struct CurrAsmtState
    {
        public GameEnums.AsmtState asmtState;
        public long currCnt;
        public long maxCnt;
        /// <summary>
        /// Both counts default to 0, so a state can be built from asmtState alone.
        /// </summary>
        public CurrAsmtState(GameEnums.AsmtState asmtState, long currCnt = 0, long maxCnt = 0)
        {
            this.asmtState = asmtState;
            this.currCnt = currCnt;
            this.maxCnt = maxCnt;
        }
    }
}
