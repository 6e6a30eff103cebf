/*
 * Shows that an account is blocked, built from the Account in _params[0]. Its ID goes into a
 * colored rich-text line, and its stop nickname, or fallback text, goes into the nickname label.
 * For the USER_STOPPED state, Update compares the current time with the account's deleteTime every
 * frame. Once that time passes, the popup closes and the start flow's account status query is
 * reset to RequestIdle.
 */
using System;
using static FF.Res.AccountAccess;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Popup
{
	public class AccBlockPopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			this.account = (_params[0] as Account);
			this.textId.GetComponent<Text>().text = string.Format("用户 : <color=#FFB400>{0}</color> <color=#FF4040>已被封禁</color>", this.account.accountID);
			string nickname = this.account.state.stopNickname;
			// An invalid or unset nickname is replaced with the localized SYSTEM_NICKNAME_NOT_SET
			// text.
			if (!GameConsts.Account.IsNicknameValid(nickname))
			{
				nickname = Contexts.Meta.TextService.Get("SYSTEM_NICKNAME_NOT_SET");
			}
			this.textNickname.SetText(nickname);
			// The flag is reset before the state check, so rebuilding the popup for another state
			// stops the polling.
			this.isUpdateTime = false;
			string stateCode = this.account.state.stateCode;
			if (stateCode == "USER_STOPPED")
			{
				this.isUpdateTime = true;
			}
		}

		public void Update()
		{
			if (this.isUpdateTime)
			{
				this.RefreshTimeText();
			}
		}

		private void RefreshTimeText()
		{
			double now = Utils.CurrentSystemTimeInSec();
			// The value is clamped at zero, so a deleteTime already in the past closes the popup
			// on the first frame.
			double timeLeft = Math.Max(this.account.state.deleteTime - now, 0.0);
			if (timeLeft <= 0.0)
			{
				this.OnClose();
				Contexts.Start.ReplaceStartQueryAccountStatusState(Start.QueryAccountStatusState.RequestIdle);
			}
		}

		private string FormatTime(double timeSec)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(timeSec);
			int hours = 0;
			if (timeSpan.Days > 0)
			{
				hours = 24 * timeSpan.Days + timeSpan.Hours;
			}
			else
			{
				hours = timeSpan.Hours;
			}
			return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, timeSpan.Minutes, timeSpan.Seconds);
		}

		/// <summary>
		/// Opens the address stored under the URL_SERVICE_CENTER text key.
		/// </summary>
		public void OnClickButton()
		{
			Application.OpenURL(Contexts.Meta.TextService.GetText("URL_SERVICE_CENTER"));
		}

		private Account account;

		public BuiltInText textId;

		public LocalizedText textNickname;

		public BuiltInText textDesc;

		private bool isUpdateTime;
	}
}
