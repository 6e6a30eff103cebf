/*
 * Event interface telling a handler that a nightmare skip has finished.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface INightmareSkipFinishEventHandler : IEventSystemHandler
	{
		void NightmareSkipFinish();
	}
}
