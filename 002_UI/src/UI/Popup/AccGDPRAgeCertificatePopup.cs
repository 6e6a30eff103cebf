/*
 * One step in the chain of GDPR age popups. Going back reopens GDPR/AgePopup, certifying opens
 * GDPR/AgePopup_04, and exit quits the app. The callback from _params[0] is passed to each next
 * popup, so it reaches the end of the chain.
 */
using FENVOLIA.Unity;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Popup
{
	public class AccGDPRAgeCertificatePopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			this.popupCallback = (_params[0] as UnityAction);
		}

		public void OnClickBack()
		{
			base.OnClose();
			SystemPopup.Instance.OpenSceneUIPopup("GDPR/AgePopup", new object[]
			{
				this.popupCallback
			});
		}

		public void OnClickGameExit()
		{
			AppHelper.Quit();
		}

		public void OnClickCertificate()
		{
			base.OnClose();
			SystemPopup.Instance.OpenSceneUIPopup("GDPR/AgePopup_04", new object[]
			{
				this.popupCallback
			});
		}

		private UnityAction popupCallback;
	}
}
