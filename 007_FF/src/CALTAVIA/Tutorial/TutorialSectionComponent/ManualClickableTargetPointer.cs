using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// 직접 타겟을 지정할 수 있는 클릭 대상자 포인터 클래스.
	/// </summary>
	public abstract class ManualClickableTargetPointer : ClickableTargetPointer
	{
		/// <summary>
		/// This sets the object to point at; it must be called before Activate.
		/// </summary>
		public abstract void SetTarget(GameObject target);
	}
}
