/*
 * Adds a pointer to the manual selector. After the base lifts the target, the pointer moves to the
 * target, appears and fires its "Hold" animator trigger. Deactivate hides the pointer after the
 * base restores the target.
 */
using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class M3ManualTargetSelector : M2ManualTargetSelector
	{
		public UnityEngine.GameObject TargetPointer;
		public UnityEngine.Animator TargetPointerAnimator;

		public override void Activate()
		{
            base.Activate();
            TargetPointer.transform.position = _target.transform.position;
            TargetPointer.SetActive(true);
			TargetPointerAnimator.SetTrigger("Hold");
		}

		public override void Deactivate()
		{
            base.Deactivate();
            TargetPointer.SetActive(false);
        }
	}
}
