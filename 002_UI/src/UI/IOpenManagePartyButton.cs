/*
 * Event interface that opens party management for the given PartyType.
 */
using GameEnums;
using UnityEngine.EventSystems;

namespace UI
{
	public interface IOpenManagePartyButton : IEventSystemHandler
	{
		void OnPressed( PartyType partyType );
	}
}
