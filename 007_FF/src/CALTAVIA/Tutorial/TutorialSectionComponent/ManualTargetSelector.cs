using UnityEngine;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// 직접 타겟을 지정할 수 있는 타겟 선택자 클래스
	/// </summary>
	public abstract class ManualTargetSelector : TargetSelector
	{
		/// <summary>
		/// This sets the object to select; it must be called before Activate.
		/// </summary>
		public abstract void SetTarget(GameObject value);
	}
}
