/*
 * Retry popup built with two positional callbacks: _params[0] runs on retry and _params[1] runs on
 * restart.
 */
using FF;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UI.Popup
{
	public class ABDownloadRetryPopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			this.retryABDownloadCallback = (_params[0] as UnityAction);
			this.retryDataDownLoadCallback = (_params[1] as UnityAction);
		}

		public void OnClickRetry()
		{
			// Both handlers close first, so the close callback runs before the chosen action.
			this.OnClose();
			this.retryABDownloadCallback();
		}

		public void OnClickRestartGame()
		{
			this.OnClose();
			this.retryDataDownLoadCallback();
		}

		private UnityAction retryABDownloadCallback;

		private UnityAction retryDataDownLoadCallback;
	}
}
