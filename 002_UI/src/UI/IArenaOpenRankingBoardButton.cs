/*
 * Event interface for a ranking-board button press that takes no arguments.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IArenaOpenRankingBoardButton : IEventSystemHandler
	{
		void OnPressed();
	}
}
