/*
 * Event interface Unity's ExecuteEvents can dispatch to ask a handler to run UpdatecoInst.
 */
using UnityEngine.EventSystems;

namespace Events
{
	public interface IRegionTrainUpdatecoInstEventHandler : IEventSystemHandler
	{
		void UpdatecoInst();
	}
}
