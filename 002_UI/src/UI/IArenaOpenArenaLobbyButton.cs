/*
 * Event interface for opening the arena lobby for a given plGaUID.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IArenaOpenArenaLobbyButton : IEventSystemHandler
	{
		void OnPressed( string plGaUID );
	}
}
