/*
 * Collects the player's agreement to the service terms, the privacy policy, push notifications and
 * night push notifications before account creation. Build binds the four toggles into toggleInfos
 * in that order, which is why the handlers use indices 0 to 3. It then runs the all-agree path at
 * once: every toggle is switched on and OnClickStart fires half a second later. OnClickStart
 * requires the two necessary toggles, copies all four states into an Agrees object stored in the
 * start context, runs the callback from _params[0] and closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ButtonComponents;
using FF;
using FF.GameLog.LogData.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Popup
{
	public class AccServiceAgreementPopup : PopupBase
	{
		public override void Build(params object[] _params)
		{
			this.popupCallback = (_params[0] as UnityAction);
			// Hidden before the list is filled: hiding clears the list (OnDisable).
			base.gameObject.SetActive(false);
			this.toggleInfos.Clear();
			// Each ToggleInfo constructor switches its toggle off, so every Build starts with all
			// toggles unchecked before the all-agree pass.
			this.toggleInfos.AddRange(new List<AccServiceAgreementPopup.ToggleInfo>
			{
				new AccServiceAgreementPopup.ToggleInfo(this.toggleService, true, AccServiceAgreementPopup.TOGGLE_TYPE.SERVICE),
				new AccServiceAgreementPopup.ToggleInfo(this.togglePolicy, true, AccServiceAgreementPopup.TOGGLE_TYPE.POLICY),
				new AccServiceAgreementPopup.ToggleInfo(this.togglePush, false, AccServiceAgreementPopup.TOGGLE_TYPE.PUSH),
				new AccServiceAgreementPopup.ToggleInfo(this.togglePushNight, false, AccServiceAgreementPopup.TOGGLE_TYPE.PUSHNIGHT)
			});
			this.OnClickAllClickAndStart();
		}

		/// <summary>
		/// The toggle list is emptied whenever the object is disabled, so the popup needs another
		/// Build before its handlers work.
		/// </summary>
		private void OnDisable()
		{
			this.toggleInfos.Clear();
		}

		private void OnDestroy()
		{
			this.toggleInfos.Clear();
		}

		/// <summary>
		/// Only service and policy are marked necessary. An empty list yields true, so this check
		/// passes after OnDisable has cleared the list.
		/// </summary>
		public bool CheckAllNecessary()
		{
			bool result = true;
			foreach (AccServiceAgreementPopup.ToggleInfo toggleInfo in this.toggleInfos)
			{
				if (toggleInfo.isNecessary && !toggleInfo.toggle.isOn)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Darkens the start button while a necessary toggle is off and makes it normal otherwise.
		/// </summary>
		public void CheckCanStart()
		{
			if (this.CheckAllNecessary())
			{
				this.buttonStart.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal, false);
				return;
			}
			this.buttonStart.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark, false);
		}

		public void OnClickToggleInfo(int idx)
		{
			// The count check also rejects every index while the list is empty after OnDisable.
			if (idx < 0 || idx >= this.toggleInfos.Count)
			{
				return;
			}
			// Only the two necessary entries have documents to open. Index 0 opens the service
			// terms URL and index 1 the policy URL, both read from text keys.
			switch (idx)
			{
			case 0:
				Application.OpenURL(Contexts.Meta.TextService.GetText("URL_SERVICE"));
				return;
			case 1:
				Application.OpenURL(Contexts.Meta.TextService.GetText("URL_POLICY"));
				return;
			default:
				return;
			}
		}

		public void OnClickToggleChanged(int idx)
		{
			if (idx < 0 || idx >= this.toggleInfos.Count)
			{
				return;
			}
			// Once the all-agree path has run, this flag is never cleared in this class, so
			// per-toggle toasts are suppressed from then on.
			if (this.isStartUsingAllClick)
			{
				return;
			}
			// The time string from TimeUtil is the single argument to each toast text.
			string timeForAgreeToast = TimeUtil.GetTimeForAgreeToast;
			switch (idx)
			{
			// Push and night push each have separate texts for on and off: 08/09 for push and
			// 10/11 for night push.
			case 2:
				if (this.toggleInfos[idx].toggle.isOn)
				{
					GlobalUI.Instance.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_08", new object[]
					{
						timeForAgreeToast
					}), new object[0]);
					return;
				}
				GlobalUI.Instance.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_09", new object[]
				{
					timeForAgreeToast
				}), new object[0]);
				return;
			case 3:
				if (this.toggleInfos[idx].toggle.isOn)
				{
					GlobalUI.Instance.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_10", new object[]
					{
						timeForAgreeToast
					}), new object[0]);
					return;
				}
				GlobalUI.Instance.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_11", new object[]
				{
					timeForAgreeToast
				}), new object[0]);
				return;
			default:
				return;
			}
		}

		public void OnClickAllClickAndStart()
		{
			// The flag is set before the toggles change, so any OnClickToggleChanged call they
			// trigger returns early instead of showing a toast per toggle.
			this.isStartUsingAllClick = true;
			// lockedPopup stays shown during the half-second wait before OnClickStart.
			this.lockedPopup.SetActive(true);
			foreach (AccServiceAgreementPopup.ToggleInfo toggleInfo in this.toggleInfos)
			{
				toggleInfo.toggle.isOn = true;
			}
			// Invoke looks the method up by name, so renaming OnClickStart breaks this call
			// without a compile error.
			base.Invoke("OnClickStart", 0.5f);
		}

		public void OnClickStart()
		{
			// If a necessary toggle is off, PopUp_Agree_Text_06 is shown and the popup stays open.
			if (!this.CheckAllNecessary())
			{
				SystemPopup.Instance.Open(Contexts.Meta.TextService.GetText("Popup_Base_Title"), Contexts.Meta.TextService.GetText("PopUp_Agree_Text_06"), MsgPopup.ButtonFlag.OK, null, false);
				return;
			}
			FF.Param.AccountCreate.Agrees agrees = new FF.Param.AccountCreate.Agrees();
			foreach (AccServiceAgreementPopup.ToggleInfo toggleInfo in this.toggleInfos)
			{
				bool isOn = toggleInfo.toggle.isOn;
				switch (toggleInfo.toggleType)
				{
				case AccServiceAgreementPopup.TOGGLE_TYPE.SERVICE:
					agrees.service = isOn;
					break;
				case AccServiceAgreementPopup.TOGGLE_TYPE.POLICY:
					agrees.policy = isOn;
					break;
				case AccServiceAgreementPopup.TOGGLE_TYPE.PUSH:
					agrees.push = isOn;
					break;
				case AccServiceAgreementPopup.TOGGLE_TYPE.PUSHNIGHT:
					agrees.pushnight = isOn;
					break;
				}
			}
			this.ShowToastMsgAfterStart(agrees);
			this.SetPushTopic(agrees);
			// Existing policy info, such as one already holding a GDPR auth key, keeps its other
			// fields and only has agrees replaced. Otherwise new info is created with a null key.
			if (Contexts.Start.hasStartAccPolicyInfo)
			{
				Contexts.Start.startAccPolicyInfo.agrees = agrees;
			}
			else
			{
				Contexts.Start.ReplaceStartAccPolicyInfo(null, agrees);
			}
			// The agreement is stored before this callback runs, and the close callback runs last.
			if (this.popupCallback != null)
			{
				this.popupCallback();
			}
			base.OnClose();
		}

		private void SetPushTopic(FF.Param.AccountCreate.Agrees agrees)
		{
		}

		private void ShowToastMsgAfterStart(FF.Param.AccountCreate.Agrees agrees)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string timeForAgreeToast = TimeUtil.GetTimeForAgreeToast;
			if (this.isStartUsingAllClick)
			{
				stringBuilder.Append(Contexts.Meta.TextService.Get("PopUp_Agree_Text_08", new object[]
				{
					timeForAgreeToast
				})).AppendLine().Append(Contexts.Meta.TextService.Get("PopUp_Agree_Text_10", new object[]
				{
					timeForAgreeToast
				}));
				return;
			}
			if (agrees.push && agrees.pushnight)
			{
				stringBuilder.Append(Contexts.Meta.TextService.Get("PopUp_Agree_Text_08", new object[]
				{
					timeForAgreeToast
				})).AppendLine().Append(Contexts.Meta.TextService.Get("PopUp_Agree_Text_10", new object[]
				{
					timeForAgreeToast
				}));
				return;
			}
			if (agrees.push)
			{
				stringBuilder.Append(Contexts.Meta.TextService.Get("PopUp_Agree_Text_08", new object[]
				{
					timeForAgreeToast
				}));
				return;
			}
			if (agrees.pushnight)
			{
				stringBuilder.Append(Contexts.Meta.TextService.Get("PopUp_Agree_Text_10", new object[]
				{
					timeForAgreeToast
				}));
			}
		}

		private List<AccServiceAgreementPopup.ToggleInfo> toggleInfos = new List<AccServiceAgreementPopup.ToggleInfo>();

		public Toggle toggleService;

		public Toggle togglePolicy;

		public Toggle togglePush;

		public Toggle togglePushNight;

		public UI.ButtonComponents.DarkableButton buttonStart;

		public GameObject lockedPopup;

		private UnityAction popupCallback;

		private bool isStartUsingAllClick;

		/// <summary>
		/// Pairs a UI toggle with whether it must be on to start and with the Agrees field it
		/// fills.
		/// </summary>
		public class ToggleInfo
		{
			public ToggleInfo(Toggle toggle, bool isNecessary, AccServiceAgreementPopup.TOGGLE_TYPE toggleType)
			{
				this.toggle = toggle;
				toggle.isOn = false;
				this.isNecessary = isNecessary;
				this.toggleType = toggleType;
			}

			public Toggle toggle;

			public bool isNecessary;

			public AccServiceAgreementPopup.TOGGLE_TYPE toggleType;
		}

		public enum TOGGLE_TYPE
		{
			SERVICE,
			POLICY,
			PUSH,
			PUSHNIGHT
		}
	}
}
