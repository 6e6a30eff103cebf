/*
 * Event interface asking a handler to run SetOptional for a pass product.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IPassProductSetOptionalEventHandler : IEventSystemHandler
	{
		void SetOptional();
	}
}
