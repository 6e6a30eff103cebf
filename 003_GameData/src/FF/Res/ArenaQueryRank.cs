/*
 * Holds a list of players with arena records, a list of ranks, and a record and a rank named for
 * "me".
 */
using System.Collections.Generic;
using FF.Types;
using FF.Types.Valu;
using UnityEngine;

namespace FF.Res
{
	[System.Serializable]
	public class ArenaQueryRank: FuncResBase
	{
        public List<PlayerInfoWithAlr> plInfoWithAlrs;

        public List<int> ranks;

        public ArenaLoopRecord meAlrMD;

        public int meRank;
	}
}
