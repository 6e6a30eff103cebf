/*
 * Serializable arena data. ArenaLoopRecord ties a player id, tier and point total to a defence
 * party (DFPartyInfo) and a state flag. PlayerInfo holds a player's profile and global buffs, and
 * PlayerInfoWithAlr adds an ArenaLoopRecord to that profile. DFPartyInfo can also build a readable
 * listing of its party.
 */
using System.Collections.Generic;
using System.Text;
using FF.Types;
using FF.Types.Valu;

namespace FF.Res
{
	[System.Serializable]
	public class DFPartyInfo
	{
        public List<Unit> units;
        public List<Gear> gears;
        public List<WaveSpawn> waveSpawns;

        /// <summary>
        /// Lists units first and then gears, one per line and numbered from 1, e.g. "UNIT #1
        /// guid/typeID". waveSpawns is left out, and a null units or gears list throws.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            for (int i = 0; i < this.units.Count; i++)
            {
                ret.Append(string.Format("UNIT #{0} {1}/{2}", i + 1, this.units[i].meta.guid, this.units[i].meta.typeID)).AppendLine();
            }
            for (int i = 0; i < this.gears.Count; i++)
            {
                ret.Append(string.Format("GEAR #{0} {1}/{2}", i + 1, this.gears[i].guid, this.gears[i].typeID)).AppendLine();
            }
            return ret.ToString();
        }
    }

	[System.Serializable]
	public class GlobalBuff
	{
        public string category;
        public Relic relic;
    }

	[System.Serializable]
	public class ArenaLoopRecord
	{
        public string openID;
        public string plGaUID;
        /// <summary>
        /// Tier is a string here, while ArenaReport stores its tiers as ints.
        /// </summary>
        public string tier;
        public int point;
        public DFPartyInfo dfPartyInfo;
        public States states;

        [System.Serializable]
        public class States
        {
            public bool dfPartySet;
        }
    }

	[System.Serializable]
	public class PlayerInfo
	{
        public string playerGUID;
        public string accountGUID;
        public string accountID;
        public string serverID;
        public string plGaUID;
        public string nickname;
        public string portrait;
        public int heroLevel;
        public double lastLogin;
        public double lastAction;
        public int fieldZone;
        public int highPower;
        public string greeting;
        public string langCode;
        public List<GlobalBuff> globalBuffs;
    }

	[System.Serializable]
	public class PlayerInfoWithAlr: PlayerInfo
	{
        public ArenaLoopRecord alr;
    }
}
