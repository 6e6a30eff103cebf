/*
 * Tracks assault-clash progress per racID in a world entity whose counts component holds an open
 * ID, a selected value, an assault-cleared value and a clash-cleared value. Reads go through
 * entity helpers that take the open ID. Each setter reads the values it leaves alone and writes
 * all four back in one replace, so changing one value keeps the others. CallOpenAssaultIfNotYet
 * asks the server to set up the selected value only when none is positive, then stores the
 * returned value before calling back. CallTestResetAssaultClash zeroes every value after the
 * server confirms the reset.
 */
using Entitas;
using GameData.JsonObject;
using System;
using FF.Param;
using FENVOLIA.Backend;
using FF.Backend;
using FF.GameOpera.JsonObject;
using FF.Res;

public sealed partial class WorldContext
{
    public WorldEntity GetRoomAssaultClashEntity(string racID)
    {
        var entity = this.GetEntityWithWorldRacID(racID);
        if (entity == null)
        {
            entity = this.CreateEntity();
            entity.AddWorldRacID(racID);
            // The defaults of an empty open ID and zero counts make a new entity read as not
            // selected and not cleared.
            entity.AddWorldRacCounts(string.Empty, 0, 0, 0);
        }

        return entity;
    }

    public bool IsRacAssaultSelValSet(string racID, string openID) {
        // Only a positive value counts as set, so 0 means no stage value has been chosen yet.
        return GetRoomAssaultClashEntity(racID).GetRacSelVal(openID) > 0; 
    }

    public bool IsRacAssaultCleared(string racID, string openID) {
        return GetRoomAssaultClashEntity(racID).IsRacAssaultCleared(openID);
    }

    public bool IsRacClashCleared(string racID, string openID) {
        return GetRoomAssaultClashEntity(racID).IsRacClashCleared(openID);
    }

    public int GetRacSelValForBG() {
        // Returns 1 whatever the current state is.
        return 1;
    }

    public void SetRacSelVal(string racID, string openID, long selVal) {
        WorldEntity entity = GetRoomAssaultClashEntity(racID);

        // Both counts are read before the replace because the replace writes all four fields at
        // once.
        int racClashCleared = entity.GetRacClashCount(openID);
        int racAssaultCleared = entity.GetRacAssaultCount(openID);
        entity.ReplaceWorldRacCounts(openID, selVal, racAssaultCleared, racClashCleared);
    }
    public void SetRacAssaultCleared(string racID, string openID) {
        WorldEntity entity = GetRoomAssaultClashEntity(racID);
        long racSelVal = entity.GetRacSelVal(openID);
        int racClashCleared = entity.GetRacClashCount(openID);
        // The assault value is set to 1, not incremented, so repeated clears leave it at 1.
        entity.ReplaceWorldRacCounts(openID, racSelVal, 1, racClashCleared);
    }

    public void SetRacClashCleared(string racID, string openID) {
        WorldEntity entity = GetRoomAssaultClashEntity(racID);
        long racSelVal = entity.GetRacSelVal(openID);
        int racAssaultCleared = entity.GetRacAssaultCount(openID);
        entity.ReplaceWorldRacCounts(openID, racSelVal, racAssaultCleared, 1);
    }

    // 아직 선택 스테이지값이 정해지지 않았다면, 초기화하기 위해 서버에 통신
    public void CallOpenAssaultIfNotYet(string racID, string openID, Action cbSuccess) {

        if(IsRacAssaultSelValSet(racID, openID)) { 
            // When a value is already set, the callback runs at once without any request.
            // Otherwise it runs only after a successful response.
            cbSuccess();
        }
        else { 
            FF.Param.TDACOpenAssault param = new FF.Param.TDACOpenAssault() { openID = openID };

            string functionUri = "tdAssaultClash/openAssault";
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.TDACOpenAssault>(functionUri, param, (resL3) =>
            {
                // A failed response calls nothing, so the caller's cbSuccess never runs in that
                // case.
                if(resL3.IsOK()) {
                    var resTDAC = FuncHelper.FuncResFromL3Res<FF.Res.TDACOpenAssault>(resL3);
                    Contexts.World.ApplyChanges(resTDAC);

                    //세팅된 선택스테이지값 ---> TD 어쌀트클래시 상태값에 적용하기.
                    Contexts.World.SetRacSelVal(racID, openID, resTDAC.selVal);
                    cbSuccess();
                }
            });
        }
    }

    public void CallTestResetAssaultClash(string racID, string openID, Action callback) {

        TDACTestResetStates param = new TDACTestResetStates() { openID = openID };

        string functionUri = "tdAssaultClash/test_resetStates";
        Contexts.Start.Server.CallSeqNoAPI<TDACTestResetStates>(functionUri, param, (resL3) =>
        {
            if (resL3.IsOK()) {
                var res = FuncHelper.FuncResFromL3Res<FF.FuncResBase>(resL3);
                Contexts.World.ApplyChanges(res);

                //리셋된, TD 어쌀트클래시 상태값 ---> RoomAssaultClashEntity에 적용하기.
                GetRoomAssaultClashEntity(racID).ReplaceWorldRacCounts(openID, 0, 0, 0);
                // Unlike cbSuccess in CallOpenAssaultIfNotYet, this callback may be null.
                callback?.Invoke();
                
            }
        });
    }
}
