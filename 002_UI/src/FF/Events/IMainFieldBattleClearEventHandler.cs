/*
 * Event interface for a main field battle clear; an omitted flag defaults to false.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
	public interface IMainFieldBattleClearEventHandler : IEventSystemHandler
	{
		void OnClearMainFieldBattle( bool bGotoNext = false );
	}
}
