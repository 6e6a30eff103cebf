/*
 * Defines the serializable request envelope for backend commands. CmdParam bundles the session key
 * pair, a sequence number, game and function parameters of caller-chosen types, plan ID, platform,
 * client version, two hashes and the news ticker sync time into one object. The small classes
 * after it are the typed pieces it holds.
 */
namespace FENVOLIA.Backend
{
    [System.Serializable]
    public class CmdParam<T_FUNCPARAM, T_GAMEPRM>
    {
        public bool retrying;
        public SessionParam prmSes;
        public SeqNoParam prmSeqNo;
        public T_GAMEPRM prmGame;
        public T_FUNCPARAM prmFunc;
        public string planID;
        public string plt;
        public CmdParamCliVer cliVer;
        public string gdHash;
        public string opcHash;
        public PrmNewsTickerInfo prmNewsTickerInfo;
    };
    [System.Serializable]
    public class CmdParamCliVer
    {
        public int mj;
        public int mn1;
        public int mn2;
        public int rev;
    }

    [System.Serializable]
    public class SessionParam
    {
        public string guid;
        public string sesKey;

        public SessionParam(string guid, string sesKey)
        {
            this.guid = guid;
            this.sesKey = sesKey;
        }
    };

    [System.Serializable]
    public class SeqNoParam
    {
        public int seqNo;

        public SeqNoParam(int seqNo)
        {
            this.seqNo = seqNo;
        }
    }

    /// <summary>
    /// Has no fields, so JsonUtility writes it as an empty object.
    /// </summary>
    [System.Serializable]
    public class FuncParam
    {

    }

    [System.Serializable]
    public class PrmNewsTickerInfo
    {
        public double newsTickerSyncTime;
    }
}
