/*
 * Event interface for the arena battle start press, carrying three ID strings.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IArenaLobbyButton : IEventSystemHandler
	{
		void OnBattleStartPressed(string goHash, string openID, string othPlGaUID );
	}
}
