/*
 * Update-required notice built from a title, a description and a button callback in _params 0 to
 * 2.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.Popup
{
	public class UpdateRequirePopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			string title = _params[0].ToString();
			string desc = _params[1].ToString();
			this.clickCB = (_params[2] as UnityAction);
			this.textTitle.SetText(title);
			this.textDesc.SetText(desc);
		}

		/// <summary>
		/// Runs the callback without calling OnClose, so the popup stays open unless the callback
		/// closes it.
		/// </summary>
		public void OnClickBtn()
		{
			UnityAction unityAction = this.clickCB;
			if (unityAction == null)
			{
				return;
			}
			unityAction();
		}

		public LocalizedText textTitle;

		public LocalizedText textDesc;

		private UnityAction clickCB;
	}
}
