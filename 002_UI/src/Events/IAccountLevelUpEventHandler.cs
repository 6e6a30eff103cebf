/*
 * Event interface Unity's ExecuteEvents can send with the new account level and XP.
 */
using UnityEngine.EventSystems;

namespace Events
{
	public interface IAccountLevelUpEventHandler : IEventSystemHandler
	{
		void OnAccountLevelUpEvent(int newLv, int newXp);
	}
}
