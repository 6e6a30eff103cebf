/*
 * Activate shows this selector and moves the object found by path under the UI root onto
 * TargetBoard, remembering its old parent. Deactivate hides the selector and returns the object to
 * that parent.
 */
using UnityEngine;
using System;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// 타겟 선택자
	/// </summary>
	public class M1TargetSelector : TargetSelector
	{
		public string TargetPath;

		protected GameObject _target;
		protected Transform _oldParent;

        public override void Activate()
        {
            gameObject.SetActive(true);

            var target = _toolkit.GetUIRoot().transform.Find(TargetPath);
            if (target == null)
            {
                throw new Exception("Check path is valid.\n" + TargetPath);
            }
            _target = target.gameObject;
            // Only the parent is saved, not the sibling index.
            _oldParent = _target.transform.parent;
            _target.transform.SetParent(TargetBoard.transform, true);
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
            // Needs a prior Activate, since _target is set only there. SetParent re-adds the
            // object as the last child of its old parent.
            _target.transform.SetParent(_oldParent, true);
        }

        /// <summary>
        /// Reports the active state of this object in the hierarchy, which Activate and Deactivate
        /// switch.
        /// </summary>
        public override bool IsActivated() => gameObject.activeInHierarchy;
    }
}
