/*
 * Path-based selector that also places a separate TargetSelector object on the found target, shows
 * it and fires its animator's "Touch" trigger. Deactivate restores the target through the base,
 * then hides that object.
 */
namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class M4TargetSelector : M2TargetSelector
	{
		public UnityEngine.GameObject TargetSelector;
		public UnityEngine.Animator SelectorAnimator;

		public override void Activate()
		{
			base.Activate();
			this.TargetSelector.transform.position = _target.transform.position;
			this.TargetSelector.SetActive(true);
			SelectorAnimator.SetTrigger("Touch");
		}

		public override void Deactivate()
		{
			base.Deactivate();
			this.TargetSelector.SetActive(false);
		}
	}
}
