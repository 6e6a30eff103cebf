/*
 * Forwards an animation event to the UnityEvent assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI
{
	public class ForkSwordAnimationEventListener : MonoBehaviour
	{
		public UnityEvent AnimationEvent;

		private void Awake()
		{
		}

		public void OnEvent()
		{
			AnimationEvent.Invoke();
		}
	}
}
