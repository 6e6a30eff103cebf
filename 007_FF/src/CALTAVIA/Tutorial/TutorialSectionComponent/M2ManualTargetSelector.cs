/*
 * Manual selector that lifts the object given to SetTarget onto TargetBoard while active. It saves
 * the parent and sibling index so that Deactivate can return the object to the same slot. Both
 * calls return at once when no target is set.
 */
using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class M2ManualTargetSelector : M1ManualTargetSelector
	{
		protected Transform _oldParent;
		protected int _oldSiblingIndex;

		public override void Activate()
		{
            if (_target == null)
            {
                // With no target, this selector stays hidden, so IsActivated stays false.
                return;
            }
            gameObject.SetActive(true);
            _oldParent = _target.transform.parent;
			_oldSiblingIndex = _target.transform.GetSiblingIndex();
			_target.transform.SetParent(TargetBoard.transform, true);
		}

		public override void Deactivate()
		{
            if (_target == null)
            {
                return;
            }
            gameObject.SetActive(false);
            _target.transform.SetParent(_oldParent, true);
			// The index is restored after reparenting, because SetParent appends the object as the
			// last child.
			_target.transform.SetSiblingIndex(_oldSiblingIndex);
        }

        public override bool IsActivated() => gameObject.activeInHierarchy;
    }
}
