/*
 * Event interface for an abyss battle clear; callers using the interface type get false when they
 * omit the flag.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IAbyssBattleClearEventHandler : IEventSystemHandler
	{
		void OnClearBattleWithGotoNext( bool bGotoNext = false );
	}
}
