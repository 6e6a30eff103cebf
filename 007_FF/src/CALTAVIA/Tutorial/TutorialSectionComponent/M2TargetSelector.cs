/*
 * Path-based selector. Activate looks up the target under the UI root, moves it onto TargetBoard
 * after saving its parent and sibling index, and moves this selector to the target's world
 * position. Deactivate throws if Activate never found a target. Otherwise it hides the selector
 * and restores the target's place.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class M2TargetSelector : TargetSelector
	{
		public string TargetPath;

		protected GameObject _target;
		protected Transform _oldParent;
		protected int _oldOrderIndex;

		public override void Activate()
		{
			var target = _toolkit.GetUIRoot().transform.Find(TargetPath);
			if (target == null)
			{
				throw new Exception("Check path is valid.\n" + TargetPath);
			}
			_target = target.gameObject;

			gameObject.SetActive(true);

			_oldParent = _target.transform.parent;
			_oldOrderIndex = _target.transform.GetSiblingIndex();
			_target.transform.SetParent(TargetBoard.transform, true);

			// The selector itself moves onto the target. The reparent above kept the target's
			// world position.
			transform.position = _target.transform.position;
		}

		public override void Deactivate()
		{
			if (_target == null)
			{
				throw new Exception("Try to deactivate target selector. But target is null.");
			}

			gameObject.SetActive(false);
			_target.transform.SetParent(_oldParent, true);
			_target.transform.SetSiblingIndex(_oldOrderIndex);
		}

		/// <summary>
		/// This stays true after Deactivate once a target has been found, because _target is never
		/// cleared.
		/// </summary>
		public override bool IsActivated() => _target != null;
	}
}
