using FENVOLIA.Backend;
using FF;

namespace UI.ContTest
{
    /// <summary>
    /// Test-menu shortcuts that send one tdNightmare command with its parameters taken from the
    /// current state: the open nightmare instance for now, and the next stage of the world's
    /// nightmare. The callback gets the raw L3 result.
    /// </summary>
    public static class F2L3FT
    {
        public static void L3_tdNightmare_open(L2CBFunc cb)
        {
            var param = new FF.Param.TDNightmareOpen() { openID = Contexts.World.GetNightmareInstForNow().openID };
            Contexts.Start.Server.CallSeqNoAPI("tdNightmare/open", param, cb);
        }

        public static void L3_tdNightmare_test_resetStates(L2CBFunc cb)
        {
            Contexts.Start.Server.CallSeqNoAPI("tdNightmare/test_resetStates", new FF.Param.TDNightmareTestResetStates(), cb);
        }

        public static void L3_tdNightmare_start(L2CBFunc cb)
        {
            var param = new FF.Param.TDNightmareStart()
            {
                openID = Contexts.World.worldNightmareNightmare.Value.openID,
                stage = Contexts.World.GetNightmareNextStage(),
            };
            Contexts.Start.Server.CallSeqNoAPI("tdNightmare/start", param, cb);
        }

        public static void L3_tdNightmare_finish(L2CBFunc cb)
        {
            var param = new FF.Param.TDNightmareFinish()
            {
                openID = Contexts.World.worldNightmareNightmare.Value.openID,
                stage = Contexts.World.GetNightmareNextStage(),
                skipped = false,
                victory = true,
            };
            Contexts.Start.Server.CallSeqNoAPI("tdNightmare/finish", param, cb);
        }

        public static void L3_tdNightmare_skipStages(L2CBFunc cb)
        {
            var param = new FF.Param.TDNightmareSkipStages() { openID = Contexts.World.worldNightmareNightmare.Value.openID };
            Contexts.Start.Server.CallSeqNoAPI("tdNightmare/skipStages", param, cb);
        }
    }
}
