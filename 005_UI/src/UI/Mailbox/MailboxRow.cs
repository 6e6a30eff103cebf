/*
 * Shows one mail or notice entry in the mailbox list and keeps its visuals in step with the
 * message state. InitMail and InitNotice each release earlier reward icons and record the GUID,
 * type and expiry source. Both then call SetUpRow, which reads the state entity to set the title,
 * reward icons, read overlay, remaining time, pooled mail icon, animator trigger and glow. Update
 * refreshes the remaining time each frame until expiry, and OnClickMail opens the detail popup for
 * the type. ClearRow returns pooled objects so a scroll view can reuse the row.
 */
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;
using System.Collections.Generic;
using UI.Asset;
using UI.Icons;
using UnityEngine;
using Utilities;
using World.Message;

using Valu = FF.Types.Valu;
using ValuObj = FF.Types.Valu.ValuObj;

namespace UI.Mailbox
{
    public class MailboxRow : MonoBehaviour
    {
        [SerializeField]
        float m_fRewardIconScale = 0.75f;

        [SerializeField]
        LocalizedText m_kTitleText = null;
        [SerializeField]
        Transform m_kContentTransform = null;
        [SerializeField]
        LocalizedText m_kRemainTimeText = null;
        [SerializeField]
        GameObject m_kAlreadyReadObject = null;

        [SerializeField]
        GameObject m_mailIconSlot = null;
        [SerializeField]
        GameObject FX_MailGlow_A = null;
        [SerializeField]
        GameObject FX_MailGlow_B = null;

        /// <summary>
        /// Only the entity id is kept. UpdateMailEff and UpdateMailIconState fetch the state entity
        /// again by id each time they run.
        /// </summary>
        int _messageStateEntityID = 0;
        /// <summary>
        /// Pooled from SPAPool. It is returned before a replacement is fetched and again in
        /// ClearRow, so a row holds at most one.
        /// </summary>
        ObjectFromSPA _mailIcon = null;

        /// <summary>
        /// Compared by the scroll view against the visible index range to decide whether this row
        /// is kept or recycled.
        /// </summary>
        int _rowIndex;

        RectTransform _rectTransform = null;

        string _msgGUID;
        MsgType _msgType;
        /// <summary>
        /// Read only for mailto1 rows. Notice rows take their end time from _coInst.edT instead.
        /// </summary>
        double _msgExpireT;

        /// <summary>
        /// Assigned only by InitNotice; InitMail leaves it as it was.
        /// </summary>
        string _goHash = null;
        MsgCont _oMsgCont = null;

        /// <summary>
        /// Needed by UpdateRemainTime and OnClickMail for notice rows.
        /// </summary>
        ContOpenInst _coInst = null;
        

        MailInfoCreateHelper m_kMailInfoCreateHelper = null;
        private MailTimeHelper TimeHelper
        {
            get { return m_kMailInfoCreateHelper.TimeHelper; }
        }


        MailboxExpandInventoryHelper m_kExpandInventoryHelper;

        List<Icon> m_listRewardIcons;

        /// <summary>
        /// Stops the per-frame time refresh once the message has expired. SetUpRow resets it when
        /// the row is reused.
        /// </summary>
        bool m_bISMailExpiredTime = false;
        
        private string _fromType;

        /// <summary>
        /// Lets OnEnable skip the icon animation before the first SetUpRow and after ClearRow, when
        /// there is no mail icon to animate.
        /// </summary>
        private bool _isInitialized = false;

        /// <summary>
        /// Falls back to GetComponent when the property is read before Awake has cached the
        /// component.
        /// </summary>
        public RectTransform RectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        public int RowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }


        void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
        }

        void OnEnable()
        {
            if (!_isInitialized)
            {
                return;
            }
            UpdateMailIconState();
        }

        public void InitMail(
            WorldEntity msgE,
            int rowIndex,
            MailInfoCreateHelper kMailInfoCreateHelper,
            MailboxExpandInventoryHelper kExpandInventoryHelper)
        {
            // Releases icons left from the row's previous use before the new message is shown.
            kMailInfoCreateHelper.RewardCreator.ClearRewardIcons(ref m_listRewardIcons);

            string msgGUID = msgE.worldMessageGUID.Value;
            World.Message.ValueComponent msgValue = msgE.worldMessageValue;
            WorldEntity msgStateE = Contexts.World.GetMsgStateEntity(msgGUID);
			
            _msgGUID = msgGUID;
            _msgType = msgValue.Type;
            _msgExpireT = msgValue.ExpireT;

            _rowIndex = rowIndex;

            m_kMailInfoCreateHelper = kMailInfoCreateHelper;

            m_kExpandInventoryHelper = kExpandInventoryHelper;

            // Starts empty. SetRewardValuIcons replaces it only when the message carries values.
            m_listRewardIcons = new List<Icon>();

            SetUpRow(msgStateE, msgValue.GetMessageFromType(), msgValue.ContTitle,
                msgValue.GetMessageValus());
        }

        /// <summary>
        /// Builds the row from the game opera for the current hash, with the title in the device's
        /// current language. The state entity is keyed by the notice's openID.
        /// </summary>
        public void InitNotice(ContOpenInst coInst, int rowIndex, MailInfoCreateHelper kMailInfoCreateHelper)
        {
            kMailInfoCreateHelper.RewardCreator.ClearRewardIcons(ref m_listRewardIcons);

            WorldEntity msgStateE = Contexts.World.GetMsgStateEntity(coInst.openID);
            string goHash = Contexts.Start.GameOperaHashForNow;
            GameOperaSO goBase = Contexts.Start.Server.GetGameOpera(goHash);
            string currentLanguage = Contexts.Meta.LocalConfigService.GetLanguageCode();

            m_kMailInfoCreateHelper = kMailInfoCreateHelper;

            m_listRewardIcons = new List<Icon>();

            _rowIndex = rowIndex;
            _coInst = coInst;
            _msgType = MsgType.mailnoti;
            _goHash = goHash;
            _oMsgCont = goBase.GetMsgCont(coInst.oContOpen.cmTypeID);
            _msgGUID = coInst.openID;

            var type = _oMsgCont.GetMessageFromType();
            SetUpRow(msgStateE, type, _oMsgCont.GetMessageTitle(currentLanguage),
                _oMsgCont.GetMessageValus());
        }

        /// <summary>
        /// Order matters here. The state id and from-type must be stored before the icon and glow
        /// updates read them. UpdateMailIcon must run before UpdateMailIconState, which needs the
        /// icon's Animator.
        /// </summary>
        void SetUpRow(
            WorldEntity a_kMessageStateEntity, 
            string fromType,
            string strTitleTextID,
            IEnumerable<ValuObj> listValuObj)
        {
            _isInitialized = true;
            m_bISMailExpiredTime = false;

            MailMessageDataHelper kDataHelper = m_kMailInfoCreateHelper.MessageHelper;

            IMessage message = a_kMessageStateEntity.GetMessageForMsgState();
            bool bStateIsRead = kDataHelper.IsReadOrRecievedReward(a_kMessageStateEntity, message);

            _messageStateEntityID = a_kMessageStateEntity.id.Value;

            _fromType = fromType;

            // The title shown is the from-type text, a space, then the given title string.
            SetTitleText(Contexts.Start.GetMessageFromTypeText(fromType) + " " + strTitleTextID);
            SetRewardValuIcons(message, listValuObj);
            SetReadGrayPanelObject(bStateIsRead);
            UpdateRemainTime();
            UpdateMailIcon();
            UpdateMailIconState();
            UpdateMailEff();
        }

        void UpdateMailEff()
        {
            // Both glows are switched off first so a reused row does not keep a previous message's
            // glow. At most one is then turned on.
            FX_MailGlow_A.SetActive(false);
            FX_MailGlow_B.SetActive(false);

            MailMessageDataHelper kDataHelper = m_kMailInfoCreateHelper.MessageHelper;
            WorldEntity stateEntity = Contexts.World.GetEntityWithId(_messageStateEntityID);
            IMessage message = stateEntity.GetMessageForMsgState();
            // A missing message counts as unread.
            bool isRead = message != null ? kDataHelper.IsReadOrRecievedReward(stateEntity, message) : false;
            
            GameData.JsonObject.MessageFromType type = Contexts.GameData.Get<GameData.JsonObject.MessageFromType>(_fromType.ToString());
            if (!isRead && type.text == "MAIL_CATEGORY_SPECIAL")
            {
                FX_MailGlow_A.SetActive(true);
                return;
            }
            else if (!isRead && type.text == "MAIL_CATEGORY_SPECIAL2")
            {
                FX_MailGlow_B.SetActive(true);
            }
        }

        void UpdateMailIcon()
        {
            if (_mailIcon != null)
            {
                SPAPool.Return(ref _mailIcon);
            }

            GameData.JsonObject.MessageFromType type = Contexts.GameData.Get<GameData.JsonObject.MessageFromType>(_fromType.ToString());
            _mailIcon = SPAPool.GetUI("ui_mailbox", "MailIcons/" + type.iconPrefabName, m_mailIconSlot.transform, false);
            _mailIcon.gameObject.SetActive(true);
            _mailIcon.transform.localPosition = Vector3.zero;
        }

        void SetTitleText(string strTitleTextID)
        {
            m_kTitleText.SetText(strTitleTextID);
        }

        void SetReadGrayPanelObject(bool bIsRead)
        {
            m_kAlreadyReadObject.SetActive(bIsRead);
        }

        void SetRewardValuIcons(IMessage kMessageState, IEnumerable<ValuObj> listValuObj)
        {
            MailMessageDataHelper kDataHelper = m_kMailInfoCreateHelper.MessageHelper;
            MailboxRewardCreator kRewardCreator = m_kMailInfoCreateHelper.RewardCreator;

            // Messages without values keep the empty icon list. Touch is disabled on these icons.
            if (!kDataHelper.HasMessageValu(kMessageState))
            {
                return;
            }

            m_listRewardIcons = kRewardCreator.CreateMailReward(
                listValuObj,
                m_kContentTransform,
                m_fRewardIconScale,
                false);
        }

        void Update()
        {
            if(m_bISMailExpiredTime == true)
            {
                return;
            }
            UpdateRemainTime();
        }

        void UpdateRemainTime()
        {
            // mailto1 uses the stored expiry; any other type reads the notice instance, so _coInst
            // must be set for those rows.
            double msgETimestamp = _msgType == MsgType.mailto1 ? _msgExpireT : _coInst.edT;
            double remainTimestamp = TimeHelper.CalculateRemainTime(msgETimestamp);

            if(TimeHelper.CheckRemainTime(msgETimestamp))
            {
                m_kRemainTimeText.SetText(TextFormatter.FormatTimeForMail(remainTimestamp));
            }
            else
            {
                // The text keeps its last value, and Update stops calling this method from here
                // on.
                m_bISMailExpiredTime = true;
            }
        }

        void UpdateMailIconState()
        {
            MailMessageDataHelper kDataHelper = m_kMailInfoCreateHelper.MessageHelper;
            WorldEntity stateEntity = Contexts.World.GetEntityWithId(_messageStateEntityID);
            IMessage message = stateEntity.GetMessageForMsgState();
            bool bHasRead = message != null ? kDataHelper.IsReadOrRecievedReward(stateEntity, message) : false;
            var anim = _mailIcon.GetComponent<Animator>();
            // Both triggers are cleared first, so a trigger that is set but not yet consumed
            // cannot fire after the new one.
            anim.ResetTrigger("read");
            anim.ResetTrigger("unread");
            anim.SetTrigger(bHasRead ? "read" : "unread");
        }

        public void OnClickMail()
        {
            MailDetailInfoPopupHelper kMailDetailInfoPopupHelepr = m_kMailInfoCreateHelper.DetailInfoPopupHelper;

            // Types other than mailto1 and mailnoti open nothing.
            if (_msgType == MsgType.mailto1)
            {
                kMailDetailInfoPopupHelepr.OpenMailDetailInfoPopupByMail1(_msgExpireT, _msgGUID, _goHash, m_kMailInfoCreateHelper);
            }
            else if (_msgType == MsgType.mailnoti)
            {
                kMailDetailInfoPopupHelepr.OpenMailDetailInfoPopupByNotice(_coInst.edT, _msgGUID, _coInst, _goHash, m_kMailInfoCreateHelper);
            }
        }

        public void ClearRow()
        {
            // Called by the scroll view's ReturnRow and by OnDestroy. It frees both pooled icon
            // sets and makes OnEnable skip.
            _isInitialized = false;

            SPAPool.Return(ref _mailIcon);

            m_kMailInfoCreateHelper.RewardCreator.ClearRewardIcons(ref m_listRewardIcons);
        }

        void OnDestroy()
        {
            ClearRow();

            m_kTitleText = null;
            m_kContentTransform = null;
            m_kRemainTimeText = null;
            m_kAlreadyReadObject = null;
            m_fRewardIconScale = 0.0f;

            m_kMailInfoCreateHelper = null;
            m_kExpandInventoryHelper = null;

            _oMsgCont = null;
            _coInst = null;

            _rectTransform = null;
        }

        public string GetFromType()
        {
            return _fromType;
        }
    }
}
