/*
 * Event interface that switches the bottom menu to a tab index or runs the forced
 * village-to-temple step.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IBottomMenuEventHandler : IEventSystemHandler
	{
		void ToggleBottomMenuTab( int index );
		void ToggleBottomMenuVillageForceGoToTemple();
	}
}
