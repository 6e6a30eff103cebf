using System.Linq;
using FENVOLIA.Backend;

namespace FF
{
    /// <summary>
    /// Shared server calls that UI code makes directly, sent through the game server's seqNo queue;
    /// the caller decodes the L3FuncRes.
    /// </summary>
    public static class CommonFunc
    {
        public static void unitDisassem(string[] unitGuids, L2CBFunc cb)
        {
            Contexts.Start.Server.CallSeqNoAPI("unit/disassemV2", new FF.Param.UnitDisassem() { unitGuids = unitGuids.ToList() }, cb);
        }
    }
}
