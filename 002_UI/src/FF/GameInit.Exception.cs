using UnityEngine;

namespace FF
{
	public partial class GameInit
	{
		/// <summary>
		/// Errors and exceptions logged after login go to the server's client log, at most MAX_LOG_REPORT per run,
		/// and the first one opens the fatal client-error popup.
		/// </summary>
		void HandleException(string condition, string stackTrace, LogType type)
		{
			if (type != LogType.Exception && type != LogType.Error)
				return;

			var start = global::Contexts.sharedInstance.start;
			if (!start.hasStartLoginState || start.startLoginState.Value != global::Start.LoginState.LOGGED_IN)
				return;

			if (_clientLogReportCount < MAX_LOG_REPORT)
			{
				_clientLogReportCount++;
				start.ReportWriteClientLogError(type.ToString(), condition, stackTrace ?? "");
			}

			if (type == LogType.Exception && !_errorPopupOpen)
			{
				_errorPopupOpen = true;
				UIOpener.OpenMessageBox("CLIERR_POPUP_TITLE", "CLIERR_POPUP_MSG_FATAL", UI.MsgPopup.ButtonFlag.OK, () => _errorPopupOpen = false, null, null);
			}
		}
	}
}
