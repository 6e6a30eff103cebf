/*
 * Event interface passing a list of main IDs for an office search button refresh.
 */
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace FF.Events
{
	public interface IOfficeSearchButtonRefreshEventHandler : IEventSystemHandler
	{
		void OnButtonRefreshEvent( List< string > mainIDs );
	}
}
