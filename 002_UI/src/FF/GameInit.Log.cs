using UnityEngine;

namespace FF
{
	public partial class GameInit
	{
		/// <summary>
		/// Reports errors and exceptions to the server's client log, at most MAX_LOG_REPORT per
		/// run, once the game server exists.
		/// </summary>
		private void HandleException(string condition, string stackTrace, LogType type)
		{
			if (type != LogType.Exception && type != LogType.Error && type != LogType.Assert)
				return;
			if (_clientLogReportCount >= MAX_LOG_REPORT)
				return;
			if (!global::Contexts.Start.hasStartBackendService || global::Contexts.Start.Server == null)
				return;

			_clientLogReportCount++;
			global::Contexts.Start.ReportWriteClientLogError(type.ToString(), condition ?? string.Empty, stackTrace ?? string.Empty);
		}
	}
}
