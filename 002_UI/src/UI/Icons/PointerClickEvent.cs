using UnityEngine.Events;
using UnityEngine.EventSystems;


namespace UI.Icons
{
	/// <summary>
	/// Serializable UnityEvent carrying PointerEventData, so listeners can be assigned in the
	/// Inspector.
	/// </summary>
	[System.Serializable]
	public class PointerClickEvent : UnityEvent<PointerEventData>
	{
	}
}
