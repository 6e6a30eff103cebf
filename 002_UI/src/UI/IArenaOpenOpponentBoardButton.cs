/*
 * Event interface for an opponent-board button press that takes no arguments.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IArenaOpenOpponentBoardButton : IEventSystemHandler
	{
		void OnPressed();
	}
}
