using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle.Unit.PassiveEffect
{
	/// <summary>
	/// The chance is named ChancePct, which signals a percent scale unlike the plain Chance fields.
	/// </summary>
	[Battle]
	public class ImmuneToComponent : IComponent
	{
		public ImmuneType ImmuneType;
		public ObscuredFloat ChancePct;

		/// <summary>The type the unit is immune to, as the immunity checks read it.</summary>
		public ImmuneType ImmuneTo => ImmuneType;
	}
}
