/*
 * In the cleanup phase, strips the portal state transition component from every portal that holds
 * one, so a transition lasts only until the end of the frame.
 */
using Entitas;

public class PortalStateTransitionCleanupSystem : ICleanupSystem
{
	private IGroup<BattleEntity> _units;
	
	public PortalStateTransitionCleanupSystem(BattleContext battleContext)
	{
		_units      = battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattlePortal, BattleMatcher.BattlePortalStateTransition));
	}

	public void Cleanup()
	{
		foreach (var unit in _units.GetEntities())
		{
			unit.RemoveBattlePortalStateTransition();
		}
	}
}
