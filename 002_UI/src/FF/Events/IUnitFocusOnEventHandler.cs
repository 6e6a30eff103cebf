/*
 * Event interface focusing a unit, identified by battle name and eid.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IUnitFocusOnEventHandler : IEventSystemHandler
	{
		void OnFocusOnEvent( string battleName , int eid );
	}
}
