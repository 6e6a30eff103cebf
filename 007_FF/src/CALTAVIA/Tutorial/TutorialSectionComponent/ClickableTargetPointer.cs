using UnityEngine;
using System;
using FF.Tutorial;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// This is the base class for pointers that move a target onto the overlay board and report one
	/// click.
	/// </summary>
	public abstract class ClickableTargetPointer : MonoBehaviour
	{
		protected ITutorialToolkit _toolkit;
		/// <summary>
		/// 타겟 포인터 오브젝트
		/// </summary>
		public UnityEngine.GameObject Pointer;
		/// <summary>
		/// 포인터 오브젝트 Animator
		/// </summary>
		public UnityEngine.Animator PointerAnimator;
		/// <summary>
		/// 튜토리얼 섹션 UI에서 타겟 오브젝트를 옮길 임시 보드 오브젝트
		/// </summary>
		public UnityEngine.GameObject TargetBoard;

		/// <summary>
		/// This event has no null check when it is raised, so a listener must subscribe before a
		/// click happens.
		/// </summary>
		public event EventHandler TargetClickedEvent;

		public abstract void Activate();

		public abstract void Deactivate();

		public virtual void Init(ITutorialToolkit toolkit)
		{
			_toolkit = toolkit;
		}

		protected void TriggerTargetClickedEvent(object sender, System.EventArgs args)
		{
			TargetClickedEvent(sender, args); 
		}
	}
}
