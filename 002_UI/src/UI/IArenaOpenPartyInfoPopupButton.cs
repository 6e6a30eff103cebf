/*
 * Event interface that opens a party info popup for the given plGaUID.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IArenaOpenPartyInfoPopupButton : IEventSystemHandler
	{
		void OnPressed( string plGaUID );
	}
}
