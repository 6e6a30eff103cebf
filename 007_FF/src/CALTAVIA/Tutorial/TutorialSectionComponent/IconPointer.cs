namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// This base class is for pointers whose target is assigned directly instead of found by path.
	/// </summary>
	public abstract class IconPointer : ClickableTargetPointer
	{
		/// <summary>
		/// 튜토리얼 타겟 오브젝트
		/// </summary>
		public UnityEngine.GameObject Target;
	}
}
