/*
 * ArenaReport describes one arena fight between two player ids. It holds the outcome, points, old
 * and new tiers, ranks, both sides' arena records, a read flag, and start and expiry times as
 * longs. ArenaReports wraps a list of these reports.
 */
using System.Collections.Generic;
using FF.Types;
using FF.Types.Valu;
using UnityEngine;

namespace FF.Res
{
	[System.Serializable]
	public class ArenaReport
	{
        public string guid;
        public string atkPlGaUID;
        public string othPlGaUID;
        public bool victory;
        public int lastPoint;
        public int point;
        public int oldTier;
        public int newTier;
        public int rank;
        public int newRank;
        public ArenaLoopRecord myAlrMD;
        public ArenaLoopRecord othAlrMD;

        public bool isRead;

        public long startT;
        public long expireT;
    }

	[System.Serializable]
	public class ArenaReports: FuncResBase
	{
        public List<ArenaReport> arenarpts;
    }

}
