using System;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// 튜토리얼 시스템 로그
	/// </summary>
	public class SectionLogEventArgs : EventArgs
	{
		/// <summary>
		/// Identifies the tutorial and the step index for logging.
		/// </summary>
		public string TutorialID;
		public int SectionIndex;
	}
}
