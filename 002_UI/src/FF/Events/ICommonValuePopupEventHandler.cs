/*
 * Event interface asking a handler to run its finish step after a tutorial.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface ICommonValuePopupEventHandler : IEventSystemHandler
	{
		void ProcessFinishAfterTutorial();
	}
}
