/*
 * Event interface removing focus from a unit, identified by battle name and eid.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IUnitFocusOffEventHandler : IEventSystemHandler
	{
		void OnFocusOffEvent( string battleName , int eid );
	}
}
