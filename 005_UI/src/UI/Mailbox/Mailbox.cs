/*
 * Runs the mailbox screen, which has a personal mail tab built from mailto1 message entities and a
 * notice tab built from content-open instances of the MailToAll feature. UpdateRows rebuilds both
 * lists from world state, putting unread or unreceived items ahead of read or received ones. It
 * also records, per tab, whether anything can be bulk deleted, and that record sets the delete-all
 * button state. Bulk delete and receive-all collect message GUIDs, send them to the server, apply
 * the returned changes and rebuild the rows in the reply callback, while single-message receive
 * replies arrive through the world proxy listener. Listeners are registered in OnEnable and
 * removed in OnDisable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ButtonComponents.DarkableButtonComponents;
using Entitas;
using FF;
using FF.Backend;
using FF.GameOpera.JsonObject;
using FF.Param;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.Badge;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using World;
using World.Message;
using World.MsgMgr;

namespace UI.Mailbox
{
    public class Mailbox : T1MenuUI, IWorldProxyAnyServerRespListener, IMailboxEvent
    {
        [SerializeField] private GameObject _mailPanel;
        [SerializeField] private GameObject _noticePanel;
        [SerializeField] private Transform _mailContentTransform;
        [SerializeField] private Transform _noticeContentTransform;
        [SerializeField] private LocalizedText m_kMailBoxTitleText;
        [SerializeField] public GameObject emptyMailText;
        [SerializeField] public GameObject emptyNoticeText;

        [SerializeField] public ButtonComponents.DarkableButton ReceiveAllMailto1Button;

        [SerializeField] private ButtonComponents.DarkableButton AllDeleteMail1Button;
        [SerializeField] private ButtonComponents.DarkableButton AllDeleteMailNotiButton;

        public ButtonComponents.BaseToggle MailToggle;
        public ButtonComponents.BaseToggle NotiToggle;

        /// <summary>
        /// Object shown and hidden together with the receive-all button whenever the tab changes.
        /// </summary>
        public GameObject allGetText;

        public AnimationButton CloseButton;

        public MailScrollView mailScrollView;
        public NoticeScrollView noticeScrollView;

        /// <summary>
        /// Created in Awake and initialized in Start, then handed to the mail scroll view on every
        /// mail row rebuild.
        /// </summary>
        private MailboxExpandInventoryHelper m_kExpandInventoryHelper;

        /// <summary>
        /// Which tab is showing; UpdateAllDeleteButton reads it to pick both the flag and the
        /// button to update. Starts as mailto1.
        /// </summary>
        private MsgType m_eCurrentOpeMailType;
        /// <summary>
        /// Per tab, true when at least one listed message is expired or already read or received,
        /// so a delete-all has something to remove; only the two keys seeded in Awake are ever
        /// looked up.
        /// </summary>
        private Dictionary<MsgType, bool> m_dicHasMail;

        private MailInfoCreateHelper m_kMailInfoCreateHelper;

        /// <summary>
        /// Set at the end of OnDestroy; UpdateRows checks it so a server callback that lands after
        /// destruction does not touch the nulled references.
        /// </summary>
        private bool _isDestroyed;

        protected void Awake()
        {
            m_kExpandInventoryHelper = new MailboxExpandInventoryHelper();
            m_kMailInfoCreateHelper = new MailInfoCreateHelper();

            m_dicHasMail = new Dictionary<MsgType, bool>
            {
                {MsgType.mailto1, false},
                {MsgType.mailnoti, false},
            };
            m_kMailInfoCreateHelper.Initialize();
        }

        protected void OnEnable()
        {
            // Every server response passing through the world proxy is now delivered to
            // OnWorldProxyAnyServerResp until OnDisable removes this registration.
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
            GameInst.EventManager.StartListening<IMailboxEvent>(gameObject);
            // Turns the mail icon on for every IValuBoardMailIconEventHandler;
            // OnCloseButtonPressed turns it off again.
            GameInst.EventManager.TriggerEvent<IValuBoardMailIconEventHandler>((handler, data) =>
            {
                handler.SetMailIcon(true);
            });

            // Listeners added here are removed in OnDisable, so disabling and re-enabling the menu
            // does not stack duplicate handlers.
            ReceiveAllMailto1Button.onClick.AddListener(OnReceiveAllMailTo1ButtonPressed);

            CloseButton.OnClick.AddListener(OnCloseButtonPressed);
        }

        protected void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
            GameInst.EventManager.StopListening<IMailboxEvent>(gameObject);

            ReceiveAllMailto1Button.onClick.RemoveListener(OnReceiveAllMailTo1ButtonPressed);

            CloseButton.OnClick.RemoveListener(OnCloseButtonPressed);
        }

        /// <summary>
        /// Opens on the mail tab with its delete button, builds both lists, then picks which toggle
        /// to switch on.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            _mailPanel.SetActive(true);
            _noticePanel.SetActive(false);

            AllDeleteMail1Button.gameObject.SetActive(true);
            AllDeleteMailNotiButton.gameObject.SetActive(false);

            m_eCurrentOpeMailType = MsgType.mailto1;

            // Initialized before UpdateRows, which passes this helper to the mail scroll view.
            m_kExpandInventoryHelper.Initialize();

            UpdateRows();
            // If the notice badge has an alert or a positive count, the notice toggle is switched
            // on instead of the mail one.
            if (IsBadgeActive("c#mail#mailtoall#valu"))
            {
                NotiToggle.SetToggleState(BaseAnimationToggleComponents.ToggleState.On);
            }
            else
            {
                MailToggle.SetToggleState(BaseAnimationToggleComponents.ToggleState.On);
            }
        }

        /// <summary>
        /// True when the badge entity for the ID has its alert flag set, or has a count above zero;
        /// a badge with neither component counts as inactive.
        /// </summary>
        private bool IsBadgeActive(string targetID)
        {
            WorldEntity badgeEntity = Contexts.World.GetBadgeEntity(new TargetID(targetID));
            return badgeEntity.hasWorldBadgeAlertOn && badgeEntity.worldBadgeAlertOn.Value ||
                   badgeEntity.hasWorldBadgeContNum && badgeEntity.worldBadgeContNum.Value > 0;
        }

        /// <summary>
        /// Refreshes both lists before the delete-all button, because UpdateAllDeleteButton reads
        /// the flags the two row updates write. allDeleteToast reaches only the mail row.
        /// </summary>
        private void UpdateRows(bool allDeleteToast = false)
        {
            if (_isDestroyed)
            {
                return;
            }

            UpdateMail1Row(allDeleteToast);
            UpdateMailNotiRow();
            UpdateAllDeleteButton();
        }

        /// <summary>
        /// Collects every non-deleted mailto1 message, orders the list, hands it to the mail scroll
        /// view and updates the empty text and the receive-all button.
        /// </summary>
        private void UpdateMail1Row(bool allDeleteToast = false)
        {
            IGroup<WorldEntity> kMessages = Contexts.World.GetGroup(WorldMatcher.WorldMessageGUID);
            var list = new List<WorldEntity>();
            var hasMail = false;
            var hasReceivedMessage = false;
            // Entities are walked in reverse group order; because OrderBy is stable, this order
            // survives among messages with equal sort keys.
            foreach (WorldEntity kMessageEntity in kMessages.GetEntities().Reverse())
            {
                if (kMessageEntity.worldMessageValue.Type != MsgType.mailto1)
                {
                    continue;
                }

                WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kMessageEntity.worldMessageGUID.Value);
                IMessage kMessageState = kMessageStateEntity.GetMessageForMsgState();
                if (kMessageStateEntity.IsMsgStateDeleted())
                {
                    continue;
                }

                list.Add(kMessageEntity);

                hasMail = true;
                // A message counts toward the delete flag once its expire time has passed or
                // IsReadOrRecievedReward says it is done.
                if (IsExpiredTime(kMessageEntity.worldMessageValue.ExpireT) ||
                    IsReadOrRecievedReward(kMessageStateEntity, kMessageState))
                {
                    hasReceivedMessage = true;
                }
            }

            // Pending mail (key 0) sorts ahead of read or received mail (key 1), and within each
            // group the larger remaining-time key comes first. Example at game time 100: pending
            // mails expiring at 150 and 130 get keys 50 and 30, so the one at 150 is listed first.
            list = list.Where(kMessageEntity => kMessageEntity.worldMessageGUID.Value != null)
                .OrderBy(OrderByMessageState).ThenByDescending(OrderByRemainTime).ToList();

            mailScrollView.Init(list, m_kMailInfoCreateHelper, m_kExpandInventoryHelper);

            emptyMailText.SetActive(!hasMail);

            // The stored value is the delete flag, not hasMail.
            m_dicHasMail[MsgType.mailto1] = hasReceivedMessage;

            // Receive-all is enabled whenever any mail is listed, even if all of it is already
            // received; the press handler then reports by toast that nothing could be taken.
            if (!hasMail)
                ReceiveAllMailto1Button.SetButtonState(ButtonState.Deactivated);
            else
                ReceiveAllMailto1Button.SetButtonState(ButtonState.Activated);

            // Only the delete-all reply passes true, so this toast appears after a bulk delete
            // only when no mail is left.
            if (allDeleteToast && list.Count <= 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_MAILBOX_DELETE_ALL");
            }
        }

        /// <summary>
        /// Builds the notice list from the content-open instances active at the current start game
        /// time, with the same filtering and ordering as the mail row, and updates only the empty
        /// text on screen.
        /// </summary>
        private void UpdateMailNotiRow()
        {
            string strNowOperaHash = Contexts.Start.GameOperaHashForNow;
            double dGameScheduledTime = Contexts.Start.startGameTime.Value;

            List<ContOpenInst> kContOpenInsts = Contexts.Start.GetOpenInsts(strNowOperaHash, ContOpenFeat.MailToAll, dGameScheduledTime);

            // Sorted ascending by start time and then reversed, so the newest notice comes first;
            // the stable OrderBy below keeps this order among notices with equal keys.
            kContOpenInsts.Sort((x, y) =>
            {
                if (x.stT < y.stT)
                    return -1;
                if (x.stT > y.stT)
                    return 1;
                return 0;
            });
            kContOpenInsts.Reverse();

            var list = new List<ContOpenInst>();
            var hasMail = false;
            var hasReceivedMessage = false;
            foreach (ContOpenInst kContOpenInst in kContOpenInsts)
            {
                // Notice state entities are looked up by openID, where mail uses the message GUID.
                WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kContOpenInst.openID);
                IMessage kMessageState = kMessageStateEntity.GetMessageForMsgState();
                if (kMessageStateEntity.IsMsgStateDeleted())
                {
                    continue;
                }

                list.Add(kContOpenInst);

                hasMail = true;
                if (IsExpiredTime(kContOpenInst.edT) ||
                    IsReadOrRecievedReward(kMessageStateEntity, kMessageState))
                {
                    hasReceivedMessage = true;
                }
            }

            // OrderByMessageState returns a bool here, and false sorts before true, so pending
            // notices still come first; the second key is end time minus current time, with no
            // received-time branch.
            list = list.Where(kCoInst => kCoInst.openID != null).OrderBy(OrderByMessageState).ThenByDescending(OrderByRemainTime)
                .ToList();

            noticeScrollView.Init(list, m_kMailInfoCreateHelper);

            emptyNoticeText.SetActive(!hasMail);

            m_dicHasMail[MsgType.mailnoti] = hasReceivedMessage;
        }

        /// <summary>
        /// Messages that carry rewards count as done only once received; those without rewards
        /// count as done once read.
        /// </summary>
        private bool IsReadOrRecievedReward(WorldEntity kMessageStateEntity, IMessage kMessageState)
        {
            return kMessageState.HasMessageValu()
                ? kMessageStateEntity.IsMsgStateReceived()
                : kMessageStateEntity.IsMsgStateRead();
        }

        /// <summary>
        /// A deactivated button still takes clicks, and then shows a toast instead of the
        /// confirmation popup.
        /// </summary>
        public void OnClickAllDeleteMail1Button()
        {
            if (AllDeleteMail1Button.State == ButtonState.Deactivated)
            {
                UIOpener.OpenToastMessage("TOASTMSG_MAILBOX_NO_DELETE_ALL");
            }
            else
            {
                OpenDeleteAlertPopup(MsgType.mailto1, RequestDeleteAllMessage);
            }
        }

        public void OnClickAllDeleteMailNotiButton()
        {
            if (AllDeleteMailNotiButton.State == ButtonState.Deactivated)
            {
                UIOpener.OpenToastMessage("TOASTMSG_MAILBOX_NO_DELETE_ALL");
            }
            else
            {
                OpenDeleteAlertPopup(MsgType.mailnoti, RequestDeleteAllMessage);
            }
        }

        /// <summary>
        /// Runs on confirm from the popup. Stamps a delete time on each message that is ready to
        /// delete or expired, collects its GUID or openID, and sends the list to the server.
        /// </summary>
        private void RequestDeleteAllMessage(MsgType eMailType)
        {
            List<string> msgList = new List<string>();

            FFGameServerBase kServer = Contexts.Start.Server;

            if (eMailType == MsgType.mailto1)
            {
                IGroup<WorldEntity> kWorldMessages = Contexts.World.GetGroup(WorldMatcher.WorldMessageGUID);
                IEnumerable<WorldEntity> kMessageEntities = kWorldMessages.GetEntities().Reverse();
                foreach (WorldEntity kMessageEntity in kMessageEntities)
                {
                    if (kMessageEntity.worldMessageValue.Type != MsgType.mailto1)
                    {
                        continue;
                    }

                    WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kMessageEntity.worldMessageGUID.Value);
                    if (kMessageStateEntity.IsMsgStateReadyToDelete() ||
                        IsExpiredTime(kMessageEntity.worldMessageValue.ExpireT))
                    {
                        // The delete time is stamped locally, with the current start game time,
                        // before the request is sent.
                        kMessageStateEntity.SetMsgStateDelT(Contexts.Start.startGameTime.Value);
                        msgList.Add(kMessageEntity.worldMessageGUID.Value);

                        // Only mail entities are flagged destroyed; notices have no message entity
                        // here, so only their state entity is stamped.
                        kMessageEntity.isWorldDestroyed = true;
                    }
                }
            }
            else
            {
                string strNowOperaHash = Contexts.Start.GameOperaHashForNow;
                double dGameScheduledTime = Contexts.Start.startGameTime.Value;

                List<ContOpenInst> kContOpenInsts = Contexts.Start.GetOpenInsts(strNowOperaHash, ContOpenFeat.MailToAll, dGameScheduledTime);

                kContOpenInsts.Sort((x, y) =>
                {
                    if (x.stT < y.stT)
                        return -1;
                    if (x.stT > y.stT)
                        return 1;
                    return 0;
                });
                kContOpenInsts.Reverse();

                foreach (ContOpenInst kContOpenInst in kContOpenInsts)
                {
                    WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kContOpenInst.openID);
                    if (kMessageStateEntity.IsMsgStateReadyToDelete() ||
                        IsExpiredTime(kContOpenInst.edT))
                    {
                        kMessageStateEntity.SetMsgStateDelT(Contexts.Start.startGameTime.Value);
                        msgList.Add(kContOpenInst.openID);
                    }
                }
            }

            // The loading UI is keyed by the API name, and the callback closes it with the same
            // key.
            UIOpener.OpenLoadingUI("message/delMsgs");

            var kParam = new MsgDelAll {msgGUIDs = msgList};
            // The request goes out even when the list is empty. On reply the returned changes are
            // applied before the rows rebuild, and the rebuild asks for the delete toast.
            kServer.CallSeqNoAPI("message/delMsgs", kParam, l3Res =>
            {
                UIOpener.CloseLoadingUI("message/delMsgs");

                var kFuncRes = l3Res.FuncResFromL3Res<FuncResBase>();
                Contexts.World.ApplyChanges(kFuncRes);
                UpdateRows(allDeleteToast: true);
            });
        }

        /// <summary>
        /// Expired only when the expire time is strictly earlier than the current start game time:
        /// at expire 100 and time 100 the difference is 0, which is not below zero.
        /// </summary>
        private bool IsExpiredTime(double dExpiredTime)
        {
            return dExpiredTime - Contexts.Start.startGameTime.Value < 0;
        }

        /// <summary>
        /// Receives every proxied server response; only message/rcvMsg is handled and all other
        /// commands are ignored.
        /// </summary>
        public void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            switch (ApiCmd)
            {
                case "message/rcvMsg":
                    HandleRcvMsg(Resp);
                    break;
            }
        }

        private void HandleRcvMsg(FuncResBase resp)
        {
            // The cast assumes a message/rcvMsg response is MsgRcv; the loading key closed below
            // differs from the receive-all flow's key.
            var rcvResp = (FF.Res.MsgRcv) resp;

            UIOpener.CloseLoadingUI("RECEIVE_MAIL_1");

            // Two error codes lead to the fatal popup and one to the condition popup, each
            // followed by a refresh; any other error returns with neither.
            if (rcvResp.IsOK == false)
            {
                if (rcvResp.fec == "MESSAGE_RCV_INVALID_GUID" ||
                    rcvResp.fec == "MESSAGE_RCV_CONTOPEN_INVALID_OPENID")
                {
                    UIOpener.OpenMessageBox("CLIERR_POPUP_TITLE", "CLIERR_POPUP_MSG_FATAL", MsgPopup.ButtonFlag.OK);
                    UpdateRows(allDeleteToast: false);
                    return;
                }
                else if (rcvResp.fec == "MESSAGE_RCV_CONTOPEN_VALIDATE_FAIL")
                {
                    // 수령 조건 체크 실패
                    UIOpener.OpenMessageBox("MAILNOTI_ERR_POPUP_TITLE", "MAILNOTI_ERR_POPUP_MSG", MsgPopup.ButtonFlag.OK);
                    UpdateRows(allDeleteToast: false);
                    return;
                }

                return;
            }

            // On success the granted rewards are shown before the lists are rebuilt.
            UIOpener.OpenCommonValuPopupUI(rcvResp.addValuResults);

            UpdateRows(allDeleteToast: false);
        }

        #region IMailboxEvent

        /// <summary>
        /// Shows an empty text when its content holder has only one child, then rebuilds both
        /// lists, which sets the empty texts again from the data.
        /// </summary>
        void IMailboxEvent.OnMailGot()
        {
            if (_mailContentTransform.childCount - 1 == 0) // menu button is exists
            {
                emptyMailText.SetActive(true);
            }

            if (_noticeContentTransform.childCount - 1 == 0) // menu button is exists
            {
                emptyNoticeText.SetActive(true);
            }

            UpdateRows(allDeleteToast: false);
        }

        /// <summary>
        /// Same empty-text check as OnMailGot, but without rebuilding the lists, so rows and button
        /// states stay as they were.
        /// </summary>
        void IMailboxEvent.OnMailExpired()
        {
            if (_mailContentTransform.childCount - 1 == 0) // menu button is exists
            {
                emptyMailText.SetActive(true);
            }

            if (_noticeContentTransform.childCount - 1 == 0) // menu button is exists
            {
                emptyNoticeText.SetActive(true);
            }
        }

        void IMailboxEvent.ForceUpdateMailList()
        {
            UpdateRows();
        }

        #endregion

        #region LINQ

        /// <summary>
        /// Sort key 0 for pending mail and 1 for read or received mail, so OrderBy lists pending
        /// mail first.
        /// </summary>
        private int OrderByMessageState(WorldEntity kMessageEntity)
        {
            WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kMessageEntity.worldMessageGUID.Value);

            return IsReadOrRecievedReward(kMessageStateEntity, kMessageStateEntity.GetMessageForMsgState()) ? 1 : 0;
        }

        private bool OrderByMessageState(ContOpenInst kContOpenInst)
        {
            WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kContOpenInst.openID);
            return IsReadOrRecievedReward(kMessageStateEntity, kMessageStateEntity.GetMessageForMsgState());
        }

        /// <summary>
        /// For read or received mail the key is the received time, so the most recently received
        /// comes first; for pending mail it is the time left before expiry, which turns negative
        /// once expired and so sorts last.
        /// </summary>
        private double OrderByRemainTime(WorldEntity kMessagEntity)
        {
            WorldEntity kMessageStateEntity = Contexts.World.GetMsgStateEntity(kMessagEntity.worldMessageGUID.Value);
            return IsReadOrRecievedReward(kMessageStateEntity, kMessageStateEntity.GetMessageForMsgState()) ? kMessageStateEntity.worldMsgMgrMsgState.RcvTime :
                kMessagEntity.worldMessageValue.ExpireT - Contexts.Start.startGameTime.Value;
        }

        /// <summary>
        /// Time left before the notice ends; negative after the end time.
        /// </summary>
        private double OrderByRemainTime(ContOpenInst kContOpenInst)
        {
            return kContOpenInst.edT - Contexts.Start.startGameTime.Value;
        }

        #endregion

        #region Tab Change

        /// <summary>
        /// Returns early if the mail panel is already showing, so re-selecting the tab does not
        /// rebuild. Only the mail row and delete button are refreshed, not the notice row.
        /// </summary>
        public void OnMailTab()
        {
            if (_mailPanel.activeSelf)
                return;

            m_eCurrentOpeMailType = MsgType.mailto1;

            AllDeleteMail1Button.gameObject.SetActive(true);
            AllDeleteMailNotiButton.gameObject.SetActive(false);

            UpdateMail1Row();
            UpdateAllDeleteButton();

            m_kMailBoxTitleText.SetText("TITLE_MAILBOX");
            _mailPanel.SetActive(true);
            _noticePanel.SetActive(false);
            // The receive-all button and its companion object appear only on the mail tab;
            // OnNoticeTab hides both.
            ReceiveAllMailto1Button.gameObject.SetActive(true);
            allGetText.SetActive(true);
        }

        public void OnNoticeTab()
        {
            if (_noticePanel.activeSelf)
                return;

            m_eCurrentOpeMailType = MsgType.mailnoti;

            AllDeleteMail1Button.gameObject.SetActive(false);
            AllDeleteMailNotiButton.gameObject.SetActive(true);

            UpdateMailNotiRow();
            UpdateAllDeleteButton();

            m_kMailBoxTitleText.SetText("TITLE_NOTICE");
            _mailPanel.SetActive(false);
            _noticePanel.SetActive(true);
            ReceiveAllMailto1Button.gameObject.SetActive(false);
            allGetText.SetActive(false);
        }

        /// <summary>
        /// Enables the current tab's delete-all button when its flag in m_dicHasMail is true; the
        /// other tab's button is left as it was and is hidden anyway.
        /// </summary>
        private void UpdateAllDeleteButton()
        {
            ButtonState kState = m_dicHasMail[m_eCurrentOpeMailType] ? ButtonState.Activated : ButtonState.Deactivated;

            switch (m_eCurrentOpeMailType)
            {
                case MsgType.mailto1:
                    AllDeleteMail1Button.SetButtonState(kState);
                    break;
                case MsgType.mailnoti:
                    AllDeleteMailNotiButton.SetButtonState(kState);
                    break;
            }
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Collects unreceived mailto1 rewards that fit current limits and asks the server to
        /// receive them in one call; messages that would overflow a limit are skipped and reported
        /// by toast afterwards.
        /// </summary>
        private void OnReceiveAllMailTo1ButtonPressed()
        {
            List<string> kNoRewardMsgs = new List<string>();

            bool hasOverSlotLimit = false;
            bool hasOverItemLimit = false;
            bool hasOverGearLimit = false;
            bool hasOverRelicLimit = false;

            int heroSlotLimitCurr = Contexts.World.GetHeroSlotLimitCurr("SLOT_UNIT");
            int playersUnitCount = Contexts.WorldUnitHelperService.GetPlayerUnits().count;

            int gearMaxCount = Contexts.GetConstant<int>("GEAR_MAX_STACK_COUNT");
            int relicMaxCount = Contexts.GetConstant<int>("RELIC_MAX_STACK_COUNT");

            IGroup<WorldEntity> kMessages = Contexts.World.GetGroup(WorldMatcher.WorldMessageGUID);
            foreach (WorldEntity kMessageEntity in kMessages.GetEntities().Reverse())
            {
                // Messages marked as excluded from receive-all, and non-mailto1 messages, are
                // skipped up front.
                if (kMessageEntity.worldMessageValue.Type != MsgType.mailto1 ||
                    kMessageEntity.worldMessageValue.IsMessageNoRcvAll()
                )
                {
                    continue;
                }

                var kMessageStateEntity = Contexts.World.GetMsgStateEntity(kMessageEntity.worldMessageGUID.Value);
                if (kMessageStateEntity.IsMsgStateDeleted() ||
                    kMessageStateEntity.GetMessageForMsgState().HasMessageValu() == false
                )
                {
                    continue;
                }

                MsgStateComponent kMsgState = kMessageStateEntity.worldMsgMgrMsgState;
                // A nonzero delete or receive time means the message was already deleted or
                // received, so only messages with both times at 0 go on.
                if (kMsgState.DelTime.Equals(0d) == false || kMsgState.RcvTime.Equals(0d) == false)
                {
                    continue;
                }

                ValueComponent kMessageValueComponent = kMessageEntity.worldMessageValue;

                bool hasOverItemLimitCurr = false;
                bool hasOverGearLimitCurr = false;
                bool hasOverRelicLimitCurr = false;

                // The first overflowing reward stops the scan for this message, so at most one of
                // the three per-message flags is set.
                if (kMessageValueComponent.HasMessageValu())
                {
                    foreach (ValuObj valuObj in kMessageValueComponent.GetMessageValus())
                    {
                        if (valuObj.Category == Category.ITM)
                        {
                            Item item = Contexts.GameData.Get<Item>(valuObj.ITM.itemID);
                            // An item with no data or a max count of 0 or less has no cap.
                            // Example: max 99, 95 held, reward 5 gives 100, above 99, so the
                            // message is skipped.
                            if (item == null || item.maxCount <= 0 ||
                                Contexts.World.GetInvenItemCount(valuObj.ITM.itemID) + valuObj.ITM.count <= item.maxCount
                            )
                            {
                                continue;
                            }

                            hasOverItemLimitCurr = true;
                            break;
                        }

                        if (valuObj.Category == Category.GER)
                        {
                            GameData.JsonObject.Gear gear = Contexts.GameData.Get<GameData.JsonObject.Gear>(valuObj.GER.gearID);
                            // Gear uses the single cap from GEAR_MAX_STACK_COUNT instead of a
                            // per-gear maximum; a cap of 0 or less means no limit.
                            if (gear == null || gearMaxCount <= 0 ||
                                Contexts.World.GetColdGearCount(valuObj.GER.gearID) + valuObj.GER.count <= gearMaxCount
                            )
                            {
                                continue;
                            }

                            hasOverGearLimitCurr = true;
                            break;
                        }

                        if (valuObj.Category != Category.RLC)
                        {
                            continue;
                        }

                        {
                            GameData.JsonObject.Relic relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(valuObj.RLC.typeID);
                            // Each relic reward counts as one toward RELIC_MAX_STACK_COUNT.
                            if (relic == null || relicMaxCount <= 0 ||
                                Contexts.World.GetColdRelicCount(valuObj.RLC.typeID) + 1 <= relicMaxCount)
                            {
                                continue;
                            }

                            hasOverRelicLimitCurr = true;
                            break;
                        }
                    }
                }

                // A message that would overflow any stack cap is left unreceived, and the matching
                // flag later triggers the over-limit toast.
                if (hasOverItemLimitCurr)
                {
                    hasOverItemLimit = true;
                    continue;
                }

                if (hasOverGearLimitCurr)
                {
                    hasOverGearLimit = true;
                    continue;
                }

                if (hasOverRelicLimitCurr)
                {
                    hasOverRelicLimit = true;
                    continue;
                }

                // Each UNT reward counts as one new unit toward the hero slot limit.
                var increasedPlayerUnitCount = 0;

                if (kMessageValueComponent.HasMessageValu())
                {
                    foreach (ValuObj kValuObj in kMessageValueComponent.GetMessageValus())
                    {
                        var kCategory = kValuObj.Category;
                        if (kCategory == Category.UNT)
                        {
                            increasedPlayerUnitCount += 1;
                        }
                    }
                }

                // Unit slots are checked cumulatively: with a limit of 50 and 48 units, a mail
                // with 1 unit is accepted (49), then a mail with 2 units is skipped because 51
                // exceeds 50.
                if (increasedPlayerUnitCount > 0 && playersUnitCount + increasedPlayerUnitCount > heroSlotLimitCurr)
                {
                    hasOverSlotLimit = true;
                    continue;
                }

                playersUnitCount += increasedPlayerUnitCount;

                kNoRewardMsgs.Add(kMessageEntity.worldMessageGUID.Value);
            }

            // With nothing to receive, the toast tells apart limits blocking everything from there
            // simply being nothing to take.
            if (kNoRewardMsgs.Count > 0)
            {
                UIOpener.OpenLoadingUI("RECEIVE_MAIL_ALL");

                var kParam = new FF.Param.MsgRcvAllMailTo1
                {
                    msgGUIDs = kNoRewardMsgs
                };

                FFGameServerBase server = Contexts.Start.Server;
                server.CallSeqNoAPI(
                    "message/rcvAllMailTo1",
                    kParam,
                    (l3FuncRes) =>
                    {
                        // Changes are applied first, then each GUID the server reports as received
                        // is stamped with the current start game time before the rows rebuild.
                        var rcvAllResp = l3FuncRes.FuncResFromL3Res<FF.Res.MsgRcvAllMailTo1>();
                        Contexts.World.ApplyChanges(rcvAllResp);

                        foreach (string msg in rcvAllResp.rcvdMsgs)
                        {
                            var kMessageStateEntity = Contexts.World.GetMsgStateEntity(msg);
                            kMessageStateEntity.SetMsgStateRcvT(Contexts.Start.startGameTime.Value);
                        }

                        UpdateRows();
                        UIOpener.CloseLoadingUI("RECEIVE_MAIL_ALL");
                        UIOpener.OpenCommonValuPopupUI(rcvAllResp.addValuResults);

                        // The over-limit flags are captured by the callback, so even a partly
                        // successful receive still warns that some mail was held back.
                        if (hasOverSlotLimit || hasOverItemLimit || hasOverGearLimit || hasOverRelicLimit)
                        {
                            UIOpener.OpenToastMessage("RECEIVE_MAIL_ALL_HAS_OVER_LIMIT");
                        }
                    }
                );
            }
            else
            {
                if (hasOverItemLimit || hasOverSlotLimit || hasOverGearLimit || hasOverRelicLimit)
                {
                    UIOpener.OpenToastMessage("TOASTMSG_MAILITEM_CAN_NOT_TAKE");
                }
                else
                {
                    UIOpener.OpenToastMessage("TOASTMSG_MAILBOX_NO_ITEM");
                }
            }
        }

        /// <summary>
        /// Opens the confirmation popup and hands it the tab type and the callback to run on
        /// confirm.
        /// </summary>
        private void OpenDeleteAlertPopup(MsgType eMsgType, Action<MsgType> funcOnConfirm)
        {
            UIOpener.OpenMenuUI("ui_mailbox", "MailboxAllDeleteAlertPopup",
                go => { go.GetComponent<MailboxDeleteMessageAlertPopup>().Initialize(eMsgType, funcOnConfirm); });
        }

        /// <summary>
        /// Rows are cleared before closing, and the mail icon set on in OnEnable is turned off.
        /// </summary>
        private void OnCloseButtonPressed()
        {
            mailScrollView.ClearRow();
            noticeScrollView.ClearRow();
            Close();
            GameInst.EventManager.TriggerEvent<IValuBoardMailIconEventHandler>((handler, data) => { handler.SetMailIcon(false); });
        }

        public override void OnAndroidBackButton()
        {
            OnCloseButtonPressed();
        }

        /// <summary>
        /// Clears references and the dictionary, resets the tab to mailto1 and sets the destroyed
        /// flag last.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            _mailPanel = null;
            _noticePanel = null;
            _mailContentTransform = null;
            _noticeContentTransform = null;
            m_kMailBoxTitleText = null;
            emptyMailText = null;
            emptyNoticeText = null;
            ReceiveAllMailto1Button = null;
            AllDeleteMail1Button = null;
            AllDeleteMailNotiButton = null;
            allGetText = null;

            CloseButton = null;

            mailScrollView = null;
            noticeScrollView = null;

            m_kExpandInventoryHelper = null;

            m_eCurrentOpeMailType = MsgType.mailto1;

            if (m_dicHasMail != null)
            {
                m_dicHasMail.Clear();
                m_dicHasMail = null;
            }

            m_kMailInfoCreateHelper = null;

            _isDestroyed = true;
        }

        #endregion
    }
}
