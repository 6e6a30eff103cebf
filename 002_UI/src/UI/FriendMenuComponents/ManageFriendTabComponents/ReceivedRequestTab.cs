/*
 * Manages the tab that lists friend requests this player has received. Start subscribes to the
 * list panel's accept, reject and row-change events, then runs the refresh that OnEnable skipped,
 * because Unity calls OnEnable before Start. A single accept or reject is sent to the server
 * behind a loading UI. On success it refreshes the list and the count panels; on failure it
 * re-queries the friend list and refreshes from that. Accept-all and reject-all use bulk server
 * calls and then refresh every panel and both bulk buttons.
 */
using ButtonComponents.DarkableButtonComponents;
using FF;
using FF.Res;
using System.Collections.Generic;
using System.Linq;
using UI.ButtonComponents;
using UnityEngine;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class ReceivedRequestTab : MonoBehaviour
    {
        /// <summary>
        /// This is set in Start. Until then OnEnable does nothing, since the panel events are not
        /// yet subscribed.
        /// </summary>
        private bool _isInitialized;

        public FriendCountTextPanel FriendCountTextPanel;
        public ReceivedRequestCountTextPanel ReceivedRequestCountTextPanel;
        public ReceivedRequestListPanel ReceivedRequestListPanel;

        public GameObject NoReceivedRequestsAlarmPanel;

        public DarkableButton AcceptAllRequestButton;
        public DarkableButton RejectAllRequestButton;

        public void Start()
        {
            _isInitialized = true;

            ReceivedRequestListPanel.AcceptRequestEvent += OnAcceptRequestEvent;
            ReceivedRequestListPanel.RejectRequestEvent += OnRejectRequestEvent;
            ReceivedRequestListPanel.Rows.CollectionChanged += OnCollectionChanged;

            // Unity's first OnEnable ran before Start and returned early, so the first full
            // refresh happens here.
            OnEnable();
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change to the rows recomputes whether the empty-list notice shows.
            UpdateNoReceivedRequestsAlarmPanel();
        }

        private void OnRejectRequestEvent(object sender, RejectRequestEventArgs args)
        {
            string plGaUID = args.PlGaUID;

            UIOpener.OpenLoadingUI("RejectRequest");
            // Each callback closes the same named loading UI that was opened just above.
            Contexts.World.SendFriendRejectFrReq(
                plGaUID,
                (FriendRejectFrReq res) =>
                {
                    UIOpener.CloseLoadingUI("RejectRequest");

                    UpdateReceivedRequestList();
                    UpdateReceivedRequestCountText();
                    UpdateFriendCountTextPanel();
                },
                (string fec) =>
                {
                    UIOpener.CloseLoadingUI("RejectRequest");
                    // A failure is followed by a fresh friend query, so the list is rebuilt from
                    // queried data and not from the failed attempt.
                    OnRejectRequestFailed();
                },
                false);
        }

        private void OnRejectRequestFailed()
        {
            // Unlike the success path, this refresh leaves the friend count panel untouched.
            UIOpener.OpenLoadingUI("QueryFriends");
            Contexts.World.SendFriendQueryFriends(
                (FriendQueryFriends res) =>
                {
                    UIOpener.CloseLoadingUI("QueryFriends");
                    UpdateReceivedRequestList();
                    UpdateReceivedRequestCountText();
                });
        }

        private void OnAcceptRequestEvent(object sender, AcceptRequestEventArgs args)
        {
            string plGaUID = args.PlGaUID;

            UIOpener.OpenLoadingUI("AcceptRequest");

            Contexts.World.SendFriendAcceptFrReq(
                plGaUID,
                (FriendAcceptFrReq res) =>
                {
                    UIOpener.CloseLoadingUI("AcceptRequest");

                    UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ADD_SUCCESS");

                    UpdateReceivedRequestList();
                    UpdateReceivedRequestCountText();
                    UpdateFriendCountTextPanel();
                },
                (string fec) =>
                {
                    UIOpener.CloseLoadingUI("AcceptRequest");
                    OnAcceptRequestFailed();
                },
                false);
        }

        private void OnAcceptRequestFailed()
        {
            UIOpener.OpenLoadingUI("QueryFriends");
            Contexts.World.SendFriendQueryFriends(
                (FriendQueryFriends res) =>
                {
                    UIOpener.CloseLoadingUI("QueryFriends");

                    // The full-list check runs after the re-query, so it reads the refreshed
                    // connected count. A full list gives the full toast; any other failure gives
                    // the generic one.
                    UIOpener.OpenToastMessage(IsFriendListFull() ? "TOASTMSG_FRIEND_ADD_FAIL_FULL" : "TOASTMSG_FRIEND_ADD_FAIL_OTHER");

                    UpdateReceivedRequestList();
                    UpdateReceivedRequestCountText();
                });
        }

        private void OnEnable()
        {
            if (_isInitialized == false) return;


            UpdateReceivedRequestList();
            UpdateNoReceivedRequestsAlarmPanel();
            UpdateReceivedRequestCountText();
            UpdateFriendCountTextPanel();
            UpdateAcceptAllRequestButton();
            UpdateRejectAllRequestButton();
        }

        private void UpdateReceivedRequestCountText()
        {
            ReceivedRequestCountTextPanel.UpdateText();
        }

        private void UpdateReceivedRequestList()
        {
            ReceivedRequestListPanel.UpdateList();
        }

        private void UpdateFriendCountTextPanel()
        {
            FriendCountTextPanel.UpdateText();
        }

        private void UpdateNoReceivedRequestsAlarmPanel()
        {
            // Counts a received request when the state is ReqSendExp and this player's side is not
            // 1, or the state is ReqRecvExp and the side is not 2. RequestListTab counts the
            // opposite sides as sent requests, so each such entity with friend info falls in
            // exactly one of the two tabs.
            var entities = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
            int receivedRequestCount = 0;
            foreach (var entity in entities)
            {
                if (!entity.HasFriendInfo()) continue;

                // 보낸 요청인 경우 카운트하지 않는다.
                if (entity.GetFriendConnState() == GameEnums.FriendConnState.ReqSendExp && entity.GetFriendPlGaUIDNoOfMe() != 1)
                {
                    ++receivedRequestCount;
                }
                else if (entity.GetFriendConnState() == GameEnums.FriendConnState.ReqRecvExp && entity.GetFriendPlGaUIDNoOfMe() != 2)
                {
                    ++receivedRequestCount;
                }
            }
            NoReceivedRequestsAlarmPanel.SetActive(receivedRequestCount == 0);
        }

        public void OnClickAcceptAllRequestButton()
        {
            // GetFriendCountReqReceived gates the bulk call; at zero only a toast appears.
            if (Contexts.World.GetFriendCountReqReceived() == 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_NO_FRIEND_REQUEST_ACCEPT_ALL");
            }
            else
            {
                // The entity array and the ids of received requests are captured before the call,
                // so the response can compare the same entities before and after.
                WorldEntity[] friendEs = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
                // This uses the same received-request test as UpdateNoReceivedRequestsAlarmPanel,
                // and entities without friend info are excluded.
                List<int> requestedFriendEids = friendEs.Where((e) => e.HasFriendInfo() ? (e.GetFriendConnState() == GameEnums.FriendConnState.ReqSendExp && e.GetFriendPlGaUIDNoOfMe() != 1) || (e.GetFriendConnState() == GameEnums.FriendConnState.ReqRecvExp && e.GetFriendPlGaUIDNoOfMe() != 2) : false).Select((e) => e.id.Value).ToList();

                UIOpener.OpenLoadingUI("AcceptAllFrReqs");
                Contexts.World.CallFriendAcceptAllFrReqs(
                    (FriendAcceptAllFrReqs res) =>
                    {
                        UIOpener.CloseLoadingUI("AcceptAllFrReqs");

                        // 기존 친구 요청과 현재의 친구 요청을 비교한다.
                        var acceptedFriendEids = friendEs.Where((e) => e.HasFriendInfo() ? e.GetFriendConnState() == GameEnums.FriendConnState.Connected : false).Select((e) => e.id.Value);
                        // Example: the requested ids are 5, 7 and 9. Afterwards 7 and 9 are
                        // Connected, and so is an older friend 2. Removing 2 finds nothing, while
                        // 7 and 9 leave the list. One id remains, so acceptedCount is 3 - 1 = 2.
                        int totalRequestedCount = requestedFriendEids.Count;
                        foreach (var eid in acceptedFriendEids)
                        {
                            requestedFriendEids.Remove(eid);    // acceptedFriendEids은 requestedFriendEids에 포함되어 있기 때문에 차집합 형태의 requestedFriendEids가 만들어진다.
                        }
                        int acceptedCount = totalRequestedCount - requestedFriendEids.Count; // 실제 친구 요청 목록에서 수락한 요청 갯수를 구한다.

                        // 친구목록이 가득 찬 경우 실패 문구를 보여주고, 새로운 요청을 수락한 경우 성공 문구, 수락하지 못한 경우 실패 문구를 보여준다.
                        if (IsFriendListFull())
                        {
                            // The full-list toast is checked first, so it wins even when some
                            // requests were accepted.
                            UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ADD_FAIL_FULL");
                        }
                        else if (acceptedCount > 0)
                        {
                            UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ADD_SUCCESS");
                        }
                        else
                        {
                            UIOpener.OpenToastMessage("TOASTMSG_FRIEND_ADD_FAIL_NO_ONE");
                        }

                        // Unlike the single accept and reject handlers, the bulk handlers also
                        // refresh the empty notice and both bulk buttons.
                        UpdateReceivedRequestList();
                        UpdateNoReceivedRequestsAlarmPanel();
                        UpdateReceivedRequestCountText();
                        UpdateAcceptAllRequestButton();
                        UpdateRejectAllRequestButton();
                        UpdateFriendCountTextPanel();
                    });
            }
        }

        private bool IsFriendListFull()
        {
            // The list counts as full once connected friends reach or exceed the FRIEND_MAX_COUNT
            // constant.
            return Contexts.World.GetFriendCountConnected() >= Contexts.GetConstant<int>("FRIEND_MAX_COUNT");
        }

        public void OnClickRejectAllRequestButton()
        {
            // At zero only a toast appears. Otherwise the bulk reject runs, and its success shows
            // a fixed toast before a full refresh.
            if (Contexts.World.GetFriendCountReqReceived() == 0)
            {
                UIOpener.OpenToastMessage("TOASTMSG_NO_FRIEND_REQUEST_REJECT_ALL");
            }
            else
            {
                UIOpener.OpenLoadingUI("RejectAllFrReqs");
                Contexts.World.CallFriendRejectAllFrReqs(
                    (FriendRejectAllFrReqs res) =>
                    {
                        UIOpener.CloseLoadingUI("RejectAllFrReqs");
                        UIOpener.OpenToastMessage("TOASTMSG_FRIEND_REQUEST_REJECT_ALL");

                        UpdateReceivedRequestList();
                        UpdateNoReceivedRequestsAlarmPanel();
                        UpdateReceivedRequestCountText();
                        UpdateAcceptAllRequestButton();
                        UpdateRejectAllRequestButton();
                        UpdateFriendCountTextPanel();
                    });
            }
        }

        /// <summary>
        /// Both bulk buttons are enabled only while GetFriendCountReqReceived is above zero.
        /// </summary>
        public void UpdateAcceptAllRequestButton()
        {
            AcceptAllRequestButton.SetButtonState(Contexts.World.GetFriendCountReqReceived() > 0 ? ButtonState.Normal : ButtonState.Disabled, false);
        }

        public void UpdateRejectAllRequestButton()
        {
            RejectAllRequestButton.SetButtonState(Contexts.World.GetFriendCountReqReceived() > 0 ? ButtonState.Normal : ButtonState.Disabled, false);
        }
    }
}
