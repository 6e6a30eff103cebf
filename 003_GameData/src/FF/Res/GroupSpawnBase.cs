/*
 * Serializable description of one spawn group in a wave. It holds an index, a list of unit ids,
 * and values shared by every unit in the group: level, rarity, attack and health factors, and gear
 * grade and upgrade. It also holds the gap between units. UnitInfos lazily turns each unit id into
 * an immutable UnitInfo carrying those shared values, and WaveSpawn uses the same UnitInfo type
 * for its boss.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace FF.Res
{
    [System.Serializable]
    public class GroupSpawnBase
    { 
        [SerializeField]
        protected int idx;
        public int GroupIdx { get { return this.idx; } }

        [SerializeField]
        protected List<string> units;
        public List<string> Units { get { return this.units; } }

        [SerializeField]
        protected int unitLevel;
        public int UnitLevel { get { return this.unitLevel; } }

		//////////////////////////////////////////////////////
		/// buff factors for unit spawn

		// wave level common or define for each group later on
		[SerializeField]
		protected int unit_rarity;
		[SerializeField]
		protected double unit_atkFactor;
		[SerializeField]
		protected double unit_hpFactor;
		[SerializeField]
		protected int unit_gearGrade;
		[SerializeField]
		protected int unit_gearUpgrade;
		//////////////////////////////////////////////////////

		[SerializeField]
        protected float unitGap;
        public float UnitGap { get { return this.unitGap; } }

        /// <summary>
        /// Stores the list reference as given, so later changes made by the caller to that list
        /// show in Units.
        /// </summary>
        internal GroupSpawnBase(int idx, List<string> units, int unitLevel, int unit_rarity, double unit_atkFactor, double unit_hpFactor, int unit_gearGrade, int unit_gearUpgrade, float unitGap)
        {
            this.idx = idx;
            this.units = units;
            this.unitLevel = unitLevel;

			this.unit_rarity = unit_rarity;
			this.unit_atkFactor = unit_atkFactor;
			this.unit_hpFactor = unit_hpFactor;
			this.unit_gearGrade = unit_gearGrade;
			this.unit_gearUpgrade = unit_gearUpgrade;

			this.unitGap = unitGap;
        }

        /// <summary>
        /// Resets units to a new empty list, the level to 1 and the gap to 1. It leaves the factor
        /// fields and any already built UnitInfos cache unchanged.
        /// </summary>
        protected void SetEmpty()
        {
            this.units = new List<string>();
            this.unitLevel = 1;
            this.unitGap = 1;
        }

        public List<UnitInfo> UnitInfos
        {
            get
            {
                // Built on first read and then kept. _unitInfos is private and has no
                // SerializeField, so Unity does not serialize it, and a deserialized group
                // rebuilds it here.
                if (this._unitInfos == null)
                {
                    PopulateUnitInfos();
                }

                return this._unitInfos;
            }
        }

        /// <summary>
        /// 이 Group 의 유닛의 총 개수
        /// </summary>
        public int UnitCount
        {
            get
            {
                // Counts one entry per unit id, duplicates included: ["a","a","b"] gives 3.
                return UnitInfos.Count;
            }
        }

        private List<UnitInfo> _unitInfos;

        protected void PopulateUnitInfos()
        {
            this._unitInfos = new List<UnitInfo>();

			foreach (string u in this.units)
			{
				// Every group unit gets the same level and buff factors and is marked as not a
				// boss.
				this._unitInfos.Add(new UnitInfo(u, false, this.unitLevel, unit_rarity, unit_atkFactor, unit_hpFactor, unit_gearGrade, unit_gearUpgrade));
			}

		}

        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append(string.Format("g{0}_", this.idx));
            // E.g. idx 2, level 5, gap 0.5 and units a and b give "g2_units(LV.5, gap=0.5)=a,b";
            // the factor fields are not shown.
            ret.Append(string.Format("units(LV.{0}, gap={1})=",this.unitLevel, this.unitGap)).Append(string.Join(",", this.units));
            return ret.ToString();
        }

        /// <summary>
        /// 유닛의 종류에 대한 데이터를 모아둔다
        /// </summary>
        public class UnitInfo
        {
            /// <summary>
            /// Values are kept in get-only properties, so a UnitInfo cannot change after it is
            /// built.
            /// </summary>
            public UnitInfo(string unitID, bool isBoss, int level, int rarity, double atkFactor, double hpFactor, int gearGrade, int gearUpgrade)
            {
                this.UnitID = unitID;
                Level = level;
                Rarity = rarity;
                ATKFactor = atkFactor;
                HPFactor = hpFactor;
                GearGrade = gearGrade;
                GearUpgrade = gearUpgrade;

            }
            public string UnitID { get; }
            public int Level { get; }
            public int Rarity { get; }
            public double ATKFactor { get; }
            public double HPFactor { get; }
            public int GearGrade { get; }
            public int GearUpgrade { get; }
        }
    }
}
