using FF.Res;
using FENVOLIA.Backend;

/// <summary>
/// "arena/queryReports" for the open arena loop: a row for each report, and the empty notice
/// when none was shown.
/// </summary>
public partial class ArenaReport
{
    void CallQueryReport()
    {
        var contOpenInst = Contexts.Start.GetCOArenaLoopInst(Contexts.Start.GameOperaHashForNow, Contexts.Start.startGameTime.Value);
        var param = new FF.Param.ArenaQueryReports { openID = contOpenInst.openID };
        Contexts.Start.Server.CallSeqNoAPI("arena/queryReports", param, l3FuncRes =>
        {
            var res = FuncHelper.FuncResFromL3Res<ArenaReports>(l3FuncRes);
            if (res.IsOK && res.arenarpts != null)
            {
                res.arenarpts.ForEach(InstantiateCell);
            }
            Empty.SetActive(isEmpty);
        });
    }
}
