/*
 * Base for tutorial selectors that move a target onto TargetBoard while they are active.
 */
using UnityEngine;
using FF.Tutorial;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
    public abstract class TargetSelector : MonoBehaviour
	{
		protected ITutorialToolkit _toolkit;
        /// <summary>
        /// 튜토리얼 UI에서 타겟 오브젝트를 옮길 임시 보드 오브젝트
        /// </summary>
        public UnityEngine.GameObject TargetBoard;

		public abstract bool IsActivated();

		public abstract void Activate();

		public abstract void Deactivate();

		/// <summary>
		/// Stores the toolkit and hides the selector, so it starts inactive. Path-based subclasses
		/// read _toolkit in Activate, so Init has to run first.
		/// </summary>
		public virtual void Init(ITutorialToolkit toolkit)
		{
			_toolkit = toolkit;
			gameObject.SetActive(false);
		}
	}
}
