/*
 * Event interface asking a handler to refresh its office search bundle button.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IOfficeSearchBundleButtonRefreshEventHandler : IEventSystemHandler
	{
		void OnBundleButtonRefreshEvent();
	}
}
