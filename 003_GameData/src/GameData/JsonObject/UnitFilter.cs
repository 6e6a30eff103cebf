/*
 * Resolves one filter row's serialized unit, family and region conditions into typed values in
 * Customize. The same call collects every Unit row whose MatchFilter accepts this filter into
 * Units, which stays null until Customize runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitFilter : BaseWithStringID {
		[SerializeField]
		private string condUnit;

		[SerializeField]
		private string condFamily;

		[SerializeField]
		private string condRegion;

		[SerializeField]
		private int condRarity;



		[System.NonSerialized]
		protected Unit _condUnit;
		public Unit CondUnit { get { return _condUnit; } }

		[System.NonSerialized]
		protected UnitFamily _condFamily;
		public UnitFamily CondFamily { get { return _condFamily; } }

		[System.NonSerialized]
		protected GameEnums.Region _condRegion;
		public GameEnums.Region CondRegion { get { return _condRegion; } }
			
		public int CondRarity { get { return condRarity; } }

		public GameEnums.GradeName CondGradeName { get { return GameEnums.GradeConvert.UnitRarityToName(condRarity); } }

		private HashSet<Unit> _units;
		public HashSet<Unit> Units { get { return _units; } }

		public override void Customize (IGameData gameData) {
			base.Customize (gameData);

			// A null or empty ID leaves the condition null instead of querying gameData.
			_condUnit = string.IsNullOrEmpty(condUnit) ? null : gameData.Get<Unit>(condUnit);
			_condFamily = string.IsNullOrEmpty(condFamily) ? null : gameData.Get<UnitFamily>(condFamily);
			// A null, empty or unrecognized region string yields NULL_VAL.
			_condRegion = System.Enum.TryParse(condRegion, out GameEnums.Region region) ? region : GameEnums.Region.NULL_VAL;

			// Each Customize call builds a fresh set, and the conditions above are already
			// assigned when MatchFilter receives this filter.
			_units = new HashSet<Unit>();
			foreach(var unitRow in gameData.GetList<Unit>()) {
				if (unitRow.MatchFilter(this)) {
					_units.Add(unitRow);
				}
			}
		}
	}
}
