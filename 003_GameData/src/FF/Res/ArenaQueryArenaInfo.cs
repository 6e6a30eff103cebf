/*
 * Arena info payload: a found flag and the arena record, with each update flag (tier, arena party)
 * placed beside the data it names. It also has a flag for a defence party copied from default.
 */
using FF.Types;
namespace FF.Res
{
	[System.Serializable]
	public class ArenaQueryArenaInfo: FuncResBase
	{
        public bool found;
        public ArenaLoopRecord alr;
        public bool newNextLoop;

        public bool tierUpdated;
        public TierUpdateInfo tierUpdateInfo;

        public bool arenaPartyUpdated;
        public Party arenaParty;

        public bool defensePartyCopiedFromDefault;


        [System.Serializable]
        public class TierUpdateInfo
        {
            public string oldTier;
            public int newRank;
        }
    }
}
