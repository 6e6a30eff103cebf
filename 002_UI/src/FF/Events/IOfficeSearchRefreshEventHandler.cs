/*
 * Event interface for an office search refresh that returns a bool from the handler.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IOfficeSearchRefreshEventHandler : IEventSystemHandler
	{
		bool SearchRefreshEvent();
	}
}
