/*
 * Serializable FuncParam subclasses for arena matchmaking, battle start and finish, report queries
 * and account connection. The arena requests name their target by openID, and most of them also
 * send a goHash. ArenaBattleStart and ArenaBattleFinish add the opponent's othPlGaUID.
 */
using System;
using FF;
using FENVOLIA.Backend;
using UnityEngine;
using FF.Types;

namespace FF.Param
{
    [System.Serializable]
    public class ArenaRefreshMatch : FENVOLIA.Backend.FuncParam
    {
        public string goHash;
        public string openID;
        public bool isFree;
    }

    [System.Serializable]
    public class ArenaFindMatch : FENVOLIA.Backend.FuncParam
    {
        public string goHash;
        public string openID;
    }

    [System.Serializable]
    public class ArenaQueryReports : FENVOLIA.Backend.FuncParam
    {
        public string openID;
    }

    /// <summary>
    /// AccountConnect and AccountConnAccess carry identical fields: connection type and token,
    /// actoken, channel, subchannel, uid, mid and os.
    /// </summary>
    [System.Serializable]
    public class AccountConnect : FuncParam
    {
        public string connType;
        public string connToken;
        public string actoken;
        public string channel;
        public string subchannel;
        public string uid;
        public string mid;
        public string os;
    }

    [System.Serializable]
    public class AccountConnAccess : FuncParam
    {
        public string connType;
        public string connToken;
        public string actoken;
        public string channel;
        public string subchannel;
        public string uid;
        public string mid;
        public string os;
    }

    /// <summary>
    /// The victory flag is sent by the client, and the response in FF.Res echoes battleID and
    /// victory back.
    /// </summary>
    [System.Serializable]
    public class ArenaBattleFinish : FuncParam
    {
        public string battleID;
        public bool victory;
        public string openID;
        public string othPlGaUID;
    }

    /// <summary>
    /// Unlike ArenaFindMatch, this request also names the opponent through othPlGaUID.
    /// </summary>
    [System.Serializable]
    public class ArenaBattleStart : FuncParam
    {
        public string goHash;
        public string openID;
        public string othPlGaUID;
    }
}
