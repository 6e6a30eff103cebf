/*
 * Event interface for the entry battle back button press, with no arguments.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IEntryBattleBackButton : IEventSystemHandler
	{
		void OnPressed();
	}
}
