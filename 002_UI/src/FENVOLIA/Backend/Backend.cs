namespace FENVOLIA.Backend
{
    // Starts the game server's commands from their common part (NetCommonParams: the command) and their request,
    // through the seqNo queue; the callback gets the answer.
    public class Backend
    {
        private static Backend s_kInstance;

        public static Backend Instance
        {
            get { return s_kInstance ?? (s_kInstance = new Backend()); }
        }

        public void StartFunc<T_FUNCPARAM>(NetCommonParams commonParams, L2CBFunc cb, T_FUNCPARAM workReq)
            where T_FUNCPARAM : FuncParam
        {
            Contexts.Start.Server.CallSeqNoAPI(commonParams.cmd, workReq, cb);
        }
    }

    // The common part of a call to a game server command: the command (ctrl/func).
    public class NetCommonParams
    {
        public readonly string cmd;

        public NetCommonParams(string cmd)
        {
            this.cmd = cmd;
        }
    }
}
