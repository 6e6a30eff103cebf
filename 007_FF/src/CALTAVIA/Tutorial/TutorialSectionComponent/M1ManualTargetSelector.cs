/*
 * Base for manual selectors. SetTarget only stores the GameObject in _target, where subclasses
 * read it in Activate and Deactivate.
 */
using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public abstract class M1ManualTargetSelector : ManualTargetSelector
	{
		protected GameObject _target;

		public override void SetTarget(GameObject value)
		{
			_target = value;
		}
	}
}
