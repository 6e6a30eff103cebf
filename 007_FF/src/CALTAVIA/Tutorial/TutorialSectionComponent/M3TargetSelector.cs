/*
 * Adds a Highlight to the path-based selector. Activate moves the Highlight to the target and
 * shows it. Deactivate hides it after the base restores the target.
 */
namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class M3TargetSelector : M2TargetSelector
	{
		public UnityEngine.GameObject Highlight;

		public override void Activate()
		{
			base.Activate();
			Highlight.transform.position = _target.transform.position;
			Highlight.SetActive(true);
		}

		public override void Deactivate()
		{
			base.Deactivate();
			Highlight.SetActive(false);
		}
	}
}
