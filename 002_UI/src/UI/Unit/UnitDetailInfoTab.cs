/*
 * Relays two public calls, one for the end of each transformation animation, to matching
 * UnityEvents whose listeners are assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.Unit
{
	public class UnitDetailInfoTab : MonoBehaviour
	{
		public UnityEvent TransformingToHeroFinishedEvent;
		public UnityEvent TransformingToEquipmentFinishedEvent;
		
		public void OnFinishTransformingToHeroAnimation()
		{
			TransformingToHeroFinishedEvent.Invoke();
		}

		public void OnFinishTransformingToEquipmentAnimation()
		{
			TransformingToEquipmentFinishedEvent.Invoke();
		}
	}
}
