/*
 * Guards entry to an eclipse run by checking consumables, then sends start and finish requests to
 * the server and applies the returned changes to the world. The entry checks cover the moon stone,
 * whose item ID and count come from constants, a per-grade custom item, and an auto-clear item
 * whose needed amount equals the grade's auto-clear wave count. CallEclipseStart throws before
 * sending anything if a check fails. On a response, OK results are applied and passed to
 * cbSuccess, while cbFailure is called only for one specific error code.
 */
using Entitas;
using GameData.JsonObject;
using System;
using System.Linq;
using FF.Param;
using FENVOLIA.Backend;
using FF.Backend;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameEnums;
using FF.Res;

public sealed partial class WorldContext
{
    public ValuObj GetEclipseMoonStoneValu () {
        string itemID = Contexts.GetConstant<string>("ECLIPSE_MOON_STONE_ID");
        // The item ID and the amount needed per play both come from constants, so changing either
        // needs no code change here.
        int useCount = Contexts.GetConstant<int>("ECLIPSE_MOON_STONE_COUNT");

        return ValuObj.CreateValuCrnOrItem(itemID, useCount);
    }

    public bool HasEclipseMoonStoneForPlay() {
        var valuStone = GetEclipseMoonStoneValu();
        return Contexts.World.HasConsumable(valuStone);
    }

    public bool HasEclipseCustomItemForPlay(RoomEclipse dRoomEclipse) {
        // A grade with no custom item has no extra requirement and passes.
        if (dRoomEclipse.CustomItem == null) return true;

        var valuCustomItem  = ValuObj.CreateValuCrnOrItem(dRoomEclipse.CustomItem.id, dRoomEclipse.CustomItemCount);
        return Contexts.World.HasConsumable(valuCustomItem);
    }

    public bool HasEclipseAutoClearItemFor(RoomEclipse dRoomEclipse) {
        // A wave count of zero or less needs no item. Otherwise the amount needed equals the wave
        // count, so 5 waves need 5 items.
        if (dRoomEclipse.AutoClearWaveCount <= 0) return true;

        string autoClearItemID = Contexts.GetConstant<string>("ECLIPSE_AUTO_CLEAR_ITEM_ID");
        var valuACItem = ValuObj.CreateValuCrnOrItem(autoClearItemID, dRoomEclipse.AutoClearWaveCount);
        return Contexts.World.HasConsumable(valuACItem);
    }

    public int GetEclipseSeasonForNow () {
        // Returns 0 whatever the time is.
        return 0;
    }

    public void CallEclipseStart(GradeName gradeName, bool autoClear, Action<FF.Res.TDEclipseStart> cbSuccess, Action<string> cbFailure, int testSeasonIdx=-1) {
        // The grade name's string form is the game data key for the room.
        RoomEclipse dRoomEclipse = Contexts.GameData.Get<RoomEclipse>(gradeName.ToString());

        // 입장 자원량 확인
        if(!this.HasEclipseMoonStoneForPlay())  {
            // The checks throw FFException before any request is sent, and the moon stone is
            // checked first, so callers must catch the exception.
            throw new FFException("Not enough MoonStone for eclipse");
        }

        // 최초 입장시 소비 아이템 확인
        if(!this.HasEclipseCustomItemForPlay(dRoomEclipse)) {
            throw new FFException("Not enough Custom Item for eclipse");
        }

        // 바로 클리어 옵션인 경우 재화 확인
        if(autoClear && !this.HasEclipseAutoClearItemFor(dRoomEclipse)) {
            // The auto-clear item is checked only when autoClear is requested.
            throw new FFException("Not enough AutoClear Item for eclipse");
        }

        // seasonOpenID is the openID of the first open instance returned, or null when no eclipse
        // season is open.
        FF.Param.TDEclipseStart param = new FF.Param.TDEclipseStart()
        {
            eclipseGrade    = gradeName.ToString(),
            autoClear       = autoClear,
            // the season of the opera's eclipse schedule in effect now (running instances come first)
            seasonOpenID    = Contexts.Start.GetOpenInsts(Contexts.Start.GameOperaHashForNow, ContOpenFeat.GDEclipseSeason, Contexts.Start.GameTime).Select(i => i.openID).FirstOrDefault(),
            testSeasonIdx   = testSeasonIdx
        };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.TDEclipseStart>("tdEclipse/startEclipse", param, (resL3) =>
        {
            if(resL3.IsOK()) {
                var res = FuncHelper.FuncResFromL3Res<FF.Res.TDEclipseStart>(resL3);
                Contexts.World.ApplyChanges(res);
                cbSuccess(res);
            }else {
                // Only this error code reaches cbFailure. Any other failure calls neither
                // callback.
                if(resL3.fec == "CONTOPEN_INVALID") {
                    cbFailure(resL3.fec);
                }
            }
        });
    }

    public void CallEclipseFinish(int waveCount, Action<FF.Res.TDEclipseFinish> cbSuccess, Action<string> cbFailure) {
        // Only the wave count is sent with the finish request.
        FF.Param.TDEclipseFinish param = new FF.Param.TDEclipseFinish() { waveCount = waveCount };
        Contexts.Start.Server.CallSeqNoAPI<FF.Param.TDEclipseFinish>("tdEclipse/finishEclipse", param, (resL3) =>
        {
            if(resL3.IsOK())  {
                var res = FuncHelper.FuncResFromL3Res<FF.Res.TDEclipseFinish>(resL3);
                // Changes are applied before cbSuccess, so the callback sees the updated world
                // state.
                Contexts.World.ApplyChanges(res);
                cbSuccess(res);
            } else {
                if(resL3.fec == "CONTOPEN_INVALID") {
                    cbFailure(resL3.fec);
                }
            }
        });
    }
}
