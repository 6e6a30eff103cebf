using UnityEngine;

namespace UI.UnitCard
{
	//각 UnitCardSlot을 WorldEntity를 통해 주시하는 컴포넌트
	public class UnitCardSlotObserver : MonoBehaviour
	{
		/// <summary>
		/// The slot is shown only while an entity is given.
		/// </summary>
		public void OnReplaceUnitCardEvent(WorldEntity worldEntity)
		{
			gameObject.SetActive(worldEntity != null);
		}
	}
}
