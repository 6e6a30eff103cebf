/*
 * Event interface fired for a unit's first level-up.
 */
using UnityEngine.EventSystems;

namespace UI.Unit
{
	public interface ILevelUpButtonEvent : IEventSystemHandler
	{
		void OnUnitFirstLevelUp();
	}
}
