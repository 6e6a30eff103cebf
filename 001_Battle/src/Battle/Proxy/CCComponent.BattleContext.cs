/*
 * Battle component recording a CC of one CCType on a unit, with an obscured Duration.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle.Proxy
{
	[Battle]
	public class CCComponent : IComponent
	{
		public int UnitEid;
		public CCType CCType;
		public ObscuredFloat Duration;
	}
}
