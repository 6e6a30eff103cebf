/*
 * Drives the mail detail popup and fills it from one of two sources. InitToMail1 takes the content
 * from a ValueComponent attached to a personal mail. InitToNotice looks up the MsgCont that the
 * game opera holds for the notice, then also loads an optional image and link. Both send a read
 * request through the shared MailInfoCreateHelper and then call SetupMail, which reads the
 * message's state entity to choose the read overlay, the button text and the reward icons. Update
 * refreshes the expiry label every frame from the source that _msgType selects, so an Init method
 * must run before the first Update.
 */
using System;
using System.Collections.Generic;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using World.Message;

namespace UI.Mailbox
{
	/// <summary>
	/// 메일함 팝업 컨트롤러
	/// </summary>
	public class MailDetailInfo : T2MenuUI
	{
		[SerializeField]
		LocalizedText	categoryText;

		[SerializeField]
		LocalizedText	titleText;

		[SerializeField]
		LocalizedText	sendTimeText;
		
		[SerializeField]
		LocalizedText	expireTimeText;

		[SerializeField]
		LocalizedText	descText;

		[SerializeField]
		LocalizedText	getRewardButtonText; // 수령 버튼이다.

		[SerializeField]
		Transform	m_kContentTransform; // 보상 아이콘을 생성하는 콘텐츠 컴포넌트이다.

		[SerializeField]
		GameObject	GoToLinkButtonObject;	// 링크 버튼 오브젝트이다.

		[SerializeField] 
		GameObject	AlreadyRewardGetObject; // 보상 수령 완료 텍스트가 나오는 오브젝트다.

		[SerializeField] 
		Image		urlImage;	// URL 이미지가 나오는 오브젝트다.

		[SerializeField] 
		Button		urlLink;	// 링크 버튼 오브젝트이다.

		[SerializeField] 
		int targetImageWidth;	// URL 이미지 크기 지정

		public GameObject	Stamp_Common;
		
		public GameObject	Stamp_Del;

		public GameObject   Stamp_Kingdom;

		string		_goHash;
		/// <summary>
		/// Key for the per-message state entity and for the read and reward requests.
		/// </summary>
		string		_msgGUID;
		/// <summary>
		/// _coInst and _oMsgCont are set only by InitToNotice, and _msgValu only by InitToMail1.
		/// </summary>
		ContOpenInst		_coInst;
		MsgCont				_oMsgCont;
		string				_linkUrl;
		/// <summary>
		/// Chooses the expiry source: mailto1 reads _msgValu.ExpireT and any other type reads
		/// _coInst.edT, so the field that goes with the type must already be set.
		/// </summary>
		MsgType				_msgType;
		ValueComponent		_msgValu;

		/// <summary>
		/// Replaced as a whole by SetRewardValuIcons and released in OnDestroy; it stays an empty
		/// list when the message has no rewards.
		/// </summary>
		List<Icon> m_listRewardIcons;	// 획득 가능 아이템의 아이콘 컴포넌트 목록이다.

		MailInfoCreateHelper m_kMailInfoCreateHelper;	// 메일 상세 정보 감마 만들기 헬퍼 인스턴스이다.

		/// <summary>
		/// Shorthand into the shared helper; it works only after an Init method has stored
		/// m_kMailInfoCreateHelper.
		/// </summary>
		MailTimeHelper TimeHelper => m_kMailInfoCreateHelper.TimeHelper;

		/// <summary>
		/// Sets up the popup for a personal mail whose title, body, times and rewards all come from
		/// msgValue. The link button is hidden here and nothing shows it again for this type. The
		/// read request comes before SetupMail, so the read time is already recorded on the state
		/// entity when SetupMail reads that entity.
		/// </summary>
		public void InitToMail1(string msgGUID, string goHash, ValueComponent msgValue, MailInfoCreateHelper kMailInfoCreateHelper)
		{
			_msgGUID		= msgGUID;
			_goHash			= goHash;
			_msgType		= MsgType.mailto1;
			_msgValu		= msgValue;

			m_listRewardIcons = new List<Icon>();

			m_kMailInfoCreateHelper		= kMailInfoCreateHelper;

			string languageCode		= Contexts.Meta.LocalConfigService.GetLanguageCode();
			MailMessageDataHelper	kHelper = kMailInfoCreateHelper.MessageHelper;

			string		strTitleTextID		= msgValue.GetMessageTitle(languageCode);
			string		strBodyTextID		= msgValue.GetMessageBody(languageCode);
			double		dSendTime			= msgValue.StartT;
			IEnumerable<ValuObj> listValuObjs	= msgValue.GetMessageValus();

			GoToLinkButtonObject.SetActive(false);

			kHelper.RequestReadMail(_msgGUID, _msgType);

			SetupMail(msgGUID, msgValue.GetMessageFromType(), strTitleTextID, strBodyTextID, dSendTime, listValuObjs);
		}

		/// <summary>
		/// Sets up the popup for a notice. The content comes from the MsgCont that the game opera
		/// named by goHash holds for the notice's cmTypeID, and the send time comes from the
		/// ContOpenInst. The image and the link are set up after SetupMail, both for the current
		/// language.
		/// </summary>
		public void InitToNotice(string msgGUID, string goHash,	ContOpenInst coInst, MailInfoCreateHelper kMailInfoCreateHelper)
		{
			_msgGUID	= msgGUID;
			_goHash		= goHash;
			_msgType	= MsgType.mailnoti;
			_coInst		= coInst;

			_oMsgCont	= Contexts.Start.Server.GetGameOpera(goHash).GetMsgCont(coInst.oContOpen.cmTypeID);

			m_kMailInfoCreateHelper		= kMailInfoCreateHelper;
			m_listRewardIcons			= new List<Icon>();

			string languageCode		= Contexts.Meta.LocalConfigService.GetLanguageCode();
			MailMessageDataHelper	kHelper = kMailInfoCreateHelper.MessageHelper;

			string				strFromType			= _oMsgCont.GetMessageFromType();
			string				strTitleTextID		= _oMsgCont.GetMessageTitle(languageCode);
			string				strBodyTextID		= _oMsgCont.GetMessageBody(languageCode);
			double				dSendTime			= _coInst.stT;
			IEnumerable<ValuObj>	listValuObjs		= _oMsgCont.GetMessageValus();

			kHelper.RequestReadMail(_msgGUID, _msgType);
			
			SetupMail(_msgGUID, strFromType, strTitleTextID, strBodyTextID, dSendTime, listValuObjs);
			SetURLImage(languageCode);
			SetURLLinkButton(languageCode);
		}

		/// <summary>
		/// Shared rendering path for both sources. isRead follows IsReadOrRecievedReward: for a
		/// mail without rewards it means read, and for one with rewards it means received. It
		/// drives both the completed overlay and the button label.
		/// </summary>
		void SetupMail(string strMsgGUID, string fromType, string strTitleTextID, string strBodyTextID, double dSendTime, IEnumerable<ValuObj> listValuObjs)
		{
			WorldEntity kMessageStateEntity		= Contexts.World.GetMsgStateEntity(strMsgGUID);

			IMessage	kMessageState	= kMessageStateEntity.GetMessageForMsgState();

			bool	isRead = m_kMailInfoCreateHelper.MessageHelper.IsReadOrRecievedReward(kMessageStateEntity, kMessageState);

			SetCategoryText(Contexts.Start.GetMessageFromTypeText(fromType));

			SetTitleText(strTitleTextID);
			SetBodyText(strBodyTextID);
			SetSendTimeText(dSendTime);	// 보냄 시간을 처음 한 번만 해도 된다.

			SetRewardValuIcons(kMessageState, listValuObjs);
			SetReadGrayPanelObject(isRead);
			SetRewardGetButtonText(kMessageStateEntity, kMessageState);
			
			// Called once here so the expiry label is filled before the first Update.
			UpdateRemainTime();
			UpdateMailStamp(fromType);
		}

		/// <summary>
		/// Only one stamp is active at a time: Stamp_Del for MAIL_CATEGORY_SPECIAL, Stamp_Kingdom
		/// for MAIL_CATEGORY_SPECIAL2, and Stamp_Common for any other sender text key.
		/// </summary>
		void UpdateMailStamp(string fromType)
		{
			MessageFromType kTypeData = Contexts.GameData.Get<MessageFromType>(fromType);
			Stamp_Common.SetActive(kTypeData.text != "MAIL_CATEGORY_SPECIAL" && kTypeData.text != "MAIL_CATEGORY_SPECIAL2");
			Stamp_Del.SetActive(kTypeData.text == "MAIL_CATEGORY_SPECIAL");
			Stamp_Kingdom.SetActive(kTypeData.text == "MAIL_CATEGORY_SPECIAL2");
		}

		void SetCategoryText(string strCategoryTextID)
		{
			categoryText.SetText(strCategoryTextID);
		}

		void SetTitleText(string strTitleTextID)
		{
			titleText.SetText(strTitleTextID);
		}

		void SetBodyText(string strBodyTextID)
		{
			descText.SetText(strBodyTextID);
		}

		/// <summary>
		/// dStartTime is seconds since the Unix epoch in UTC. For example, 86400 becomes 1970-01-02
		/// 00:00 UTC, which is then shown in the device's local time as yyyy-MM-dd HH:mm.
		/// </summary>
		void SetSendTimeText(double dStartTime)
		{
			DateTime TotalTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			TotalTime = TotalTime.AddSeconds(dStartTime);

			sendTimeText.SetText(TotalTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm"));
		}

		/// <summary>
		/// Only notices call this, because it needs _oMsgCont. The image is shown only if a URL
		/// exists for the language and the download decodes.
		/// </summary>
		private void SetURLImage(string strLangCode)
		{
			m_kMailInfoCreateHelper.DetailInfoPopupHelper.TryLoadImage(_oMsgCont, strLangCode, urlImage, targetImageWidth);
		}

		/// <summary>
		/// The link object and the urlLink button are turned on or off together, depending on
		/// whether the notice has a URL for this language. The listener reads _linkUrl at click
		/// time rather than the local strURL.
		/// </summary>
		void SetURLLinkButton(string strLangCode)
		{
			string strURL				= _oMsgCont.GetLinkURL(strLangCode);
			bool   isURLValid		= string.IsNullOrEmpty(strURL) == false;

			GoToLinkButtonObject.SetActive(isURLValid);

			urlLink.gameObject.SetActive(isURLValid);

			if (isURLValid == true)
			{
				_linkUrl = strURL;

				urlLink.onClick.AddListener(() => { Application.OpenURL(_linkUrl); });
			}
		}

		/// <summary>
		/// Leaves m_listRewardIcons empty when the state reports no rewards. Otherwise the creator
		/// builds the icons under m_kContentTransform and returns the list that OnDestroy later
		/// clears.
		/// </summary>
		void SetRewardValuIcons(IMessage kMessageState, IEnumerable<ValuObj> listValuObj)
		{
			MailMessageDataHelper		kHelper = m_kMailInfoCreateHelper.MessageHelper;
			MailboxRewardCreator		kCreator = m_kMailInfoCreateHelper.RewardCreator;

			bool hasValu				= kHelper.HasMessageValu(kMessageState);

			if (hasValu == false)
			{
				return;
			}

			m_listRewardIcons = kCreator.CreateMailReward(listValuObj, m_kContentTransform, 1f, true);
		}

		void SetReadGrayPanelObject(bool bIsRead)
		{
			AlreadyRewardGetObject.SetActive(bIsRead);
		}

		/// <summary>
		/// Switches the label to BTN_CONFIRM only once the message is read or received; otherwise
		/// the label is left as it is.
		/// </summary>
		void SetRewardGetButtonText(WorldEntity kMessageStateEntity, IMessage kMessageState)
		{
			bool isRead		= m_kMailInfoCreateHelper.MessageHelper.IsReadOrRecievedReward(kMessageStateEntity, kMessageState);

			if (isRead == true)
			{
				getRewardButtonText.SetText("BTN_CONFIRM");
			}
		}
		
		/// <summary>
		/// Runs every frame so the remaining time counts down on screen.
		/// </summary>
		void Update()
		{
			UpdateRemainTime();
		}

		/// <summary>
		/// Remaining time is expiry minus the current game time. The label is rewritten only while
		/// that value is zero or more, so after expiry it keeps the last value written.
		/// </summary>
		void UpdateRemainTime()
		{
			double expireTime		= _msgType == MsgType.mailto1 ? _msgValu.ExpireT : _coInst.edT;
			double remainTime		= TimeHelper.CalculateRemainTime(expireTime);

			if (TimeHelper.CheckRemainTime(expireTime) == true)
			{
				expireTimeText.SetText(TextFormatter.FormatTimeForMail(remainTime));
			}
		}

		/// <summary>
		/// Picks the same expiry source from _msgType as UpdateRemainTime does.
		/// </summary>
		double GetExpireTime(MsgType eMsgType)
		{
			return _msgType == MsgType.mailto1 ? _msgValu.ExpireT : _coInst.edT;
		}

		// 수령 버튼: 보상 수령을 요청하고 팝업을 닫는다.
		public void OnGetRewardButtonClicked()
		{
			// The helper checks expiry and reward state again, and it receives
			// OnCloseButtonClicked so that it can close this popup on the paths that need it.
			m_kMailInfoCreateHelper.DetailInfoPopupHelper.OnClickGetRewardButton(_msgGUID, _goHash, _msgType, GetExpireTime(_msgType), OnCloseButtonClicked);
		}

		// 닫기 버튼
		public void OnCloseButtonClicked()
		{
			CloseModal();
		}

		/// <summary>
		/// The Android back key acts like the close button.
		/// </summary>
		public override void OnAndroidBackButton()
		{
			OnCloseButtonClicked();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Needs the shared helper and its RewardCreator to still exist, so
			// MailInfoCreateHelper.Destroy must not run before this popup is destroyed.
			m_kMailInfoCreateHelper.RewardCreator.ClearRewardIcons(ref m_listRewardIcons);
			m_listRewardIcons = null;
		}
	}
}
