using System;
using System.Collections.Generic;
using FENVOLIA.Backend;
using UnityEngine;

namespace UI.Shop
{
    /// <summary>
    /// Sends a shop request given as JSON text (its request written with JsonUtility): the text is read back as
    /// the request class of its command and the command goes through the game server's seqNo queue; the callback
    /// gets the answer.
    /// </summary>
    public static class IMClient
    {
        // The request class of each command sent this way.
        private static readonly Dictionary<string, Type> s_dicReqTypes = new Dictionary<string, Type>
        {
            { Const.REQ_IAP_BUY, typeof(FF.Param.ShopTestBuyPrdInAppV3) },
        };

        public static void SendReq(string reqCmd, string payload, L2CBFunc l2Done)
        {
            var req = (FuncParam)JsonUtility.FromJson(payload, s_dicReqTypes[reqCmd]);
            Contexts.Start.Server.CallSeqNoAPI(reqCmd, req, l2Done);
        }
    }

    public static class Const
    {
        /// <summary>The shop's test purchase of an in-app product; the server decides whether it is allowed.</summary>
        public const string REQ_IAP_BUY = "shop/testBuyPrdInAppV3";
    }
}
