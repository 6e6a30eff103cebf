/*
 * Warns about a pending download. Build reads the size in bytes from _params[0] and shows it in
 * readable form inside brackets. OnClickOk closes the popup, then runs the callback from
 * _params[1].
 */
using FF;
using FENVOLIA.Helper;
using FENVOLIA.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Popup
{
	public class ABDownloadWarningPopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			// Parsing the ToString result accepts a boxed whole number or a numeric string;
			// anything else makes long.Parse throw.
			long downloadBytes = long.Parse(_params[0].ToString());
			this.callback = (_params[1] as UnityAction);
			this.textDesc.text = "[" + Utils.GetBytesReadable(downloadBytes) + "]";
		}

		public void OnClickOk()
		{
			this.OnClose();
			this.callback();
		}

		public Text textDesc;

		private UnityAction callback;
	}
}
