using System.Collections.Generic;
using System.Linq;
using FENVOLIA.Backend;
using FF.Types.Valu;

/// <summary>
/// Server calls that callers reach as Contexts.Account / Contexts.FuncService (both this context)
/// or as WorldContext.Call*: sent through the game server's seqNo queue like the other Call*
/// wrappers; the callers decode the L3FuncRes themselves.
/// </summary>
public sealed partial class WorldContext
{
    public void DeleteSnapshot(string ssname, L2CBFunc cb)
    {
        Contexts.Start.Server.CallSeqNoAPI("snapshot/deleteSnapshot", new FF.Param.SnapshotDeleteSnapshot() { ssname = ssname }, cb);
    }

    public void LoadSnapshot(string ssname, L2CBFunc cb)
    {
        Contexts.Start.Server.CallSeqNoAPI("snapshot/loadSnapshot", new FF.Param.SnapshotLoadSnapshot() { ssname = ssname }, cb);
    }

    public void CallAccountDeleteSnapshot(string ssname, L2CBFunc cb) => DeleteSnapshot(ssname, cb);
    public void CallAccountLoadSnapshot(string ssname, L2CBFunc cb) => LoadSnapshot(ssname, cb);

    public void ShopGacha(FF.Param.ShopGachaV4 prmFunc, L2CBFunc cb)
    {
        Contexts.Start.Server.CallSeqNoAPI("gacha/gachaV4", prmFunc, cb);
    }

    /// <summary>What disassembling the units gives back: each unit's reset valus, in unit order.</summary>
    public List<ValuObj> GetUnitDisassemRes(List<int> unitEids)
    {
        return unitEids.SelectMany(eid => GetUnitResetValus(this.GetEntityWithId(eid))).ToList();
    }
}
