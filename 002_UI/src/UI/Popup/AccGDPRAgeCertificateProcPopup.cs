/*
 * Collects an email address for GDPR age certification in two steps. OnClickSendMail requests an
 * auth email and keeps the returned key. OnClickCertificateSuccess then checks that key with the
 * server and, on success, closes and runs the callback from _params[0]. The loading object is
 * shown for each request and hidden in both the success and error handlers.
 */
using FF;
using FENVOLIA.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Popup
{
	public class AccGDPRAgeCertificateProcPopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			this.popupCallback = (_params[0] as UnityAction);
			this.loading.SetActive(false);
			// Clear empties the email field and the stored key, so a rebuilt popup must send a new
			// mail before certifying.
			this.Clear();
		}

		private void Clear()
		{
			this.ifEmail.text = "";
			this.randomKeyForCertificate = "";
		}

		public void OnClickBack()
		{
			this.Clear();
			base.OnClose();
			SystemPopup.Instance.OpenSceneUIPopup("GDPR/AgePopup", new object[]
			{
				this.popupCallback
			});
		}

		public void OnClickSendMail()
		{
			string title = Contexts.Meta.TextService.GetText("Popup_Base_Title");
			if (string.IsNullOrEmpty(this.ifEmail.text))
			{
				SystemPopup.Instance.Open(title, Contexts.Meta.TextService.GetText("PopUp_Age_Text_07"), MsgPopup.ButtonFlag.OK, null, false);
				return;
			}
			this.loading.SetActive(true);
			// The country code comes from the start context's location query state.
			Contexts.Start.CallAccountSendGdprAuthEmail(this.ifEmail.text, Contexts.Start.startLocationQueryState.CountryCode, delegate(string authKey)
			{
				this.loading.SetActive(false);
				this.randomKeyForCertificate = authKey;
				// The key is also stored in the start context's policy info, with null for the
				// agreement part.
				Contexts.Start.ReplaceStartAccPolicyInfo(authKey, null);
				SystemPopup.Instance.Open(title, Contexts.Meta.TextService.GetText("Send_Email_Success"), MsgPopup.ButtonFlag.OK, null, false);
			}, delegate(string error)
			{
				this.loading.SetActive(false);
				// The server error string is appended to the text key, so each error code needs
				// its own Send_Email_Fail_ entry.
				SystemPopup.Instance.Open(title, Contexts.Meta.TextService.GetText("Send_Email_Fail_" + error), MsgPopup.ButtonFlag.OK, null, false);
			});
		}

		public void OnClickCertificateSuccess()
		{
			// Certifying before a mail has been sent successfully only shows a message.
			if (string.IsNullOrEmpty(this.randomKeyForCertificate))
			{
				SystemPopup.Instance.Open(Contexts.Meta.TextService.GetText("Popup_Base_Title"), Contexts.Meta.TextService.GetText("PopUp_Age_Text_09"), MsgPopup.ButtonFlag.OK, null, false);
				return;
			}
			this.loading.SetActive(true);
			Contexts.Start.CallAccountCheckGdprAuthEmail(this.randomKeyForCertificate, delegate(string authKey)
			{
				this.loading.SetActive(false);
				this.OnClose();
				UnityAction unityAction = this.popupCallback;
				if (unityAction == null)
				{
					return;
				}
				unityAction();
			}, delegate(string error)
			{
				this.loading.SetActive(false);
				SystemPopup.Instance.Open(Contexts.Meta.TextService.GetText("Popup_Base_Title"), Contexts.Meta.TextService.GetText("Auth_Email_Fail_" + error), MsgPopup.ButtonFlag.OK, null, false);
			});
		}

		public InputField ifEmail;

		public GameObject loading;

		private UnityAction popupCallback;

		private string randomKeyForCertificate;
	}
}
