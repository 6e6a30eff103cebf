/*
 * Manual selector with a pointer that fires the "Touch" animator trigger. After the base lifts the
 * target, the pointer is placed on it and shown. Deactivate hides the pointer after the target is
 * restored.
 */
using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class M4ManualTargetSelector : M2ManualTargetSelector
	{
		public UnityEngine.GameObject TargetPointer;
		public UnityEngine.Animator TargetPointerAnimator;

		public override void Activate()
		{
            base.Activate();
            TargetPointer.transform.position = _target.transform.position;
            TargetPointer.SetActive(true);
			TargetPointerAnimator.SetTrigger("Touch");
		}

		public override void Deactivate()
		{
            base.Deactivate();
            TargetPointer.SetActive(false);
        }
	}
}
