/*
 * Serializable shapes of backend JSON responses, each layer extending the previous. L1CmdResMin
 * holds the command result code, maintenance notice, plan result and news ticker. L2ApiResMin adds
 * an API error code and the new sequence number. L3FuncResMin and CmdApiRes<T> add the function
 * result, the latter typed for the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FENVOLIA.Helper;
using FENVOLIA.Backend.Plan;

namespace FENVOLIA.Backend
{
    [Serializable]
    public class L1CmdResMin
    {
        public double time;
        public string cec;
        public string em;
        public MaintnMsg maintn_msg;
        //login 
        public L1PlanRes planRes;
        public NewsTickerInfo newsTickerInfo;

        [Serializable]
        public class MaintnMsg
        {
            public List<LocalMsg> localMsgs;
            public string endDate;
            /// <summary>
            /// AppServer passes this on as the maintenance end time only when it is greater than 0.
            /// </summary>
            public double endDateT;

            [Serializable]
            public class LocalMsg
            {
                /// <summary>
                /// Matched by exact equality against the subclass's GetLanguageCode().
                /// </summary>
                public string lc;
                public string msg;
            }
        };
    };
    [Serializable]
    public class L1PlanRes
    {
        //login
        public PlanDoc planDoc;
        public List<string> operas;
        public List<string> operaHashes;
        public string opcHash;
    };

    [Serializable]
    public class L2ApiResMin
    : L1CmdResMin
    {
        public string aec;
        public SeqNoRes seqNoRes;

        [Serializable]
        public class SeqNoRes
        {
            public int newSeqNo;
            public double lastActionDate;
        };
    };

    [Serializable]
    public class L3FuncResMin : L2ApiResMin
    {
        public L3FuncResBase funcRes;
    };

    [Serializable]
    public class NewsTickerInfo
    {
        public double syncTime;
        public List<NewsTicker> newsTicker;

        [Serializable]
        public class NewsTicker
        {
            public int priority;
            public string text;
            public string effectTime;
            public string validTime;
            public int times;
        }
    };

    /// <summary>
    /// Lets a caller read funcRes as its own result type from the same JSON the untyped layers
    /// parse.
    /// </summary>
    [Serializable]
    public class CmdApiRes<FUNC_RES> : L2ApiResMin
    {
        public FUNC_RES funcRes;
    };

    [Serializable]
    public class L3FuncResBase
    {
        public string fec;
        /// <summary>
        /// Exact comparison, so a missing fec reads as not OK.
        /// </summary>
        public bool IsOK
        {
            get { return fec == "OK"; }
        }

        /// <summary>The answer's error code (fec).</summary>
        public string ErrInfo
        {
            get { return fec; }
        }
    }
}
