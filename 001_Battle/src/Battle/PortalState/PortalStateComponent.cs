/*
 * Portal-state components: fieldless Combat and Dead act as presence flags, while Transition
 * records from and to states.
 */
using CAF;


using Entitas;
using Sirenix.OdinInspector;


namespace Battle.PortalState
{
	[AN.Aqua.Battle]
	public class CombatComponent : IComponent
	{
	}

	[AN.Aqua.Battle]
	public class DeadComponent : IComponent
	{
	}

	[AN.Battle.Listener]
	public class TransitionComponent : IComponent
	{
		public GameEnums.PortalState TransitFrom;
		public GameEnums.PortalState TransitTo;
	}
}
