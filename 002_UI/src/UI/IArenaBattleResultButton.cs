/*
 * Event interface confirming an arena battle result by its battle ID.
 */
using UnityEngine.EventSystems;

namespace UI
{
	public interface IArenaBattleResultButton : IEventSystemHandler
	{
		void OnConfirm( string battleID );
	}
}
