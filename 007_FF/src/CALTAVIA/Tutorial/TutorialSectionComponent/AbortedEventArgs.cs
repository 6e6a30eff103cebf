/*
 * Holds event data for an abort: a reason text, a file path and a line number.
 */
using System;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class AbortedEventArgs : EventArgs
	{
		public string Reason;
		public string FilePath;
		public int LineNumber;
	}
}
