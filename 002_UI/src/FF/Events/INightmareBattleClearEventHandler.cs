/*
 * Event interface with a clear callback that takes an optional go-to-next flag, plus a separate
 * exit callback.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface INightmareBattleClearEventHandler : IEventSystemHandler
	{
		void OnClearBattleWithGotoNext( bool bGotoNext = false );

		void OnClearBattleExit();

	}
}
