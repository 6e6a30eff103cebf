/*
 * Proxy component grouping a unit Eid, a GameEnums.CCType and an obscured Duration.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Sirenix.OdinInspector;
namespace Battle.Proxy
{
	[AN.Aqua.Battle]
	public class CCComponent : IComponent
	{
		public int UnitEid;
		public GameEnums.CCType CCType;
		public ObscuredFloat Duration;
	}
}
