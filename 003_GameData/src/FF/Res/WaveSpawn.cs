/*
 * Serializable layout of one wave: its number, its spawn groups, the gap between groups, and an
 * optional boss with its own level and buff factors. BossInfo builds the boss UnitInfo on first
 * read when a boss id is set. GetAllUnitInfos joins every group's UnitInfos and the boss into one
 * list. CreateSingleGroupWave builds a one-group wave, and CreateEmpty uses it to build one with
 * no units and no boss.
 */
using System.Collections.Generic;
using System.Text;
using FF.Types;
using UnityEngine;

namespace FF.Res
{
    [System.Serializable]
    public class WaveSpawn
    {
		[SerializeField]
		protected int wave;
		public int Wave { get { return this.wave; } }

		[SerializeField]
		protected List<GroupSpawnBase> groups;
        public List<GroupSpawnBase> Groups { get { return this.groups; } }

		[SerializeField]
		protected float groupGap;
		public float GroupGap { get { return this.groupGap; } }

		[SerializeField]
		protected string boss;

		[SerializeField]
		protected int bossLevel;
        /// <summary>
        /// Returns null while boss is null or empty. Otherwise the first read builds the UnitInfo
        /// from the current boss fields, and later reads return that same object.
        /// </summary>
        public GroupSpawnBase.UnitInfo BossInfo 
        {  
            get 
            {
                if (!string.IsNullOrEmpty(this.boss) && this._bossInfo == null)
                {
                    this._bossInfo = new GroupSpawnBase.UnitInfo(this.boss, true, this.bossLevel, this.boss_rarity, this.boss_atkFactor, this.boss_hpFactor, this.boss_gearGrade, this.boss_gearUpgrade);
                }

                return this._bossInfo;
            } 
        }

        protected GroupSpawnBase.UnitInfo _bossInfo;
        /// <summary>
        /// True when BossInfo yields an object, which requires a non-empty boss id.
        /// </summary>
        public bool IsBossValid
        {
            get
            {
                return BossInfo != null;
            }
        }
        //////////////////////////////////////////////////////
        /// buff factors for boss spawn
        [SerializeField]
		protected int boss_rarity;
		[SerializeField]
		protected double boss_atkFactor;
		[SerializeField]
		protected double boss_hpFactor;
		[SerializeField]
		protected int boss_gearGrade;
		[SerializeField]
		protected int boss_gearUpgrade;
		//////////////////////////////////////////////////////

		public WaveSpawn(int wave, List<GroupSpawnBase> groups, float groupGap, string boss, int bossLevel, int boss_rarity, double boss_atkFactor, double boss_hpFactor)
        {
            // Boss gear grade and upgrade are not constructor parameters, so they stay 0 unless
            // set afterwards, as CreateSingleGroupWave does.
            this.wave = wave;
            this.groups = groups;
            this.groupGap = groupGap;
            this.boss = boss;
            this.bossLevel = bossLevel;
			this.boss_rarity = boss_rarity;
			this.boss_atkFactor = boss_atkFactor;
			this.boss_hpFactor = boss_hpFactor;
		}

		public static WaveSpawn CreateEmpty(int wave)
        {
            // Builds an empty unit list and no boss, with rarity -1 and factors of 1.0 for both
            // units and boss. With a null boss, BossInfo stays null.
            return WaveSpawn.CreateSingleGroupWave(wave, new List<string>(), 1, -1, 1.0 , 1.0, 0, 0, 0, null, 1, -1, 1.0, 1.0, 0, 0);
        }

        public static WaveSpawn CreateSingleGroupWave(int wave, List<string> units, int unitLevel = 1, int unit_rarity = -1, double unit_atkFactor = 1.0, double unit_hpFactor = 1.0, int unit_gearGrade = 0, int unit_gearUpgrade = 0, float unitGap = 0, string boss = null, int bossLevel = 1, int boss_rarity = -1, double boss_atkFactor = 1.0, double boss_hpFactor = 1.0, int boss_gearGrade = 0, int boss_gearUpgrade = 0)
        {
            List<GroupSpawnBase> groups = new List<GroupSpawnBase>();
            // The single group always gets index 0, and the wave's group gap is fixed at 1.
            groups.Add(new GroupSpawnBase(0, units, unitLevel, unit_rarity, unit_atkFactor, unit_hpFactor, unit_gearGrade, unit_gearUpgrade, unitGap));
            WaveSpawn ret = new WaveSpawn(wave, groups, 1, boss, bossLevel, boss_rarity, boss_atkFactor, boss_hpFactor);
            // These are set right after construction and before anything reads BossInfo, which
            // caches the boss values on its first read.
            ret.boss_gearGrade = boss_gearGrade;
            ret.boss_gearUpgrade = boss_gearUpgrade;
            return ret;
        }

        /// <summary>
        /// Get all unit infos for the wave having all groups (+boss if exist)
        /// </summary>
        /// <param name="bossFirst">Boss first or last</param>
        public List<GroupSpawnBase.UnitInfo> GetAllUnitInfos(bool bossFirst=false)
        {
            List<GroupSpawnBase.UnitInfo> ret = new List<GroupSpawnBase.UnitInfo>();

            foreach (GroupSpawnBase g in this.groups)
            {
                ret.AddRange(g.UnitInfos);
            }

            // E.g. groups of 3 and 2 units plus a boss give 6 entries. The boss is at index 0 when
            // bossFirst is true and at index 5 otherwise.
            if (this.BossInfo != null)
            {
                if (bossFirst)
                {
                    ret.Insert(0, this.BossInfo);
                }
                else
                {
                    ret.Add(this.BossInfo);
                }
            }

            return ret;
        }

        public GroupSpawnBase GetGroup(int groupIdx)
        {
            // The index is 0-based, unlike the 1-based wave number used by
            // BattleSpawn.GetWaveSpawn; an index outside the list throws.
            return groups[groupIdx];
        }

        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append(string.Format("[WAVE{0}]: ", this.wave));
            // Groups are separated by " || ", e.g. "[WAVE1]: g0_units(LV.1, gap=0)=a,b |+|
            // boss(LV.3)=x".
            ret.Append(string.Join<GroupSpawnBase>(" || ", this.groups));

            if (this.IsBossValid)
            {
                ret.Append(" |+| ").Append(string.Format("boss(LV.{0})=", this.bossLevel)).Append(this.boss);
            }

            return ret.ToString();
        }
    }
}
