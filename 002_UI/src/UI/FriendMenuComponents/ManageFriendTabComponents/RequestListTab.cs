/*
 * Manages the tab that lists friend requests this player has sent. Start subscribes to the list's
 * cancel event and runs the first refresh. A cancel is sent to the server behind a loading UI.
 * Success refreshes the list, the empty notice and the sent-request count. Failure re-queries the
 * friend list, shows a list-renewed toast and refreshes the same panels.
 */
using FF;
using FF.Res;
using UI.ButtonComponents;
using UnityEngine;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class RequestListTab : MonoBehaviour
    {
        private bool _isInitialized;

        public RequestListPanel FriendListPanel;
        public GameObject NoRequestsAlarmPanel;

        public FriendCountTextPanel FriendCountTextPanel;
        public SentRequestCountTextPanel SentRequestCountTextPanel;

        public void Start()
        {
            _isInitialized = true;

            FriendListPanel.CancelRequestFriendEvent += OnCancelRequestEvent;

            // Unity calls OnEnable before Start, when the flag is still false, so the first
            // refresh runs here.
            OnEnable();
        }

        private void OnCancelRequestEvent(object sender, CancelRequestEventArgs args)
        {
            string plGaUID = args.PlGaUID;

            UIOpener.OpenLoadingUI("CancelRequest");
            Contexts.World.SendFriendCancelFrReq(
                plGaUID,
                (FriendCancelFrReq res) =>
                {
                    UIOpener.CloseLoadingUI("CancelRequest");

                    UpdateFriendList();
                    UpdateNoRequestsAlarmPanel();
                    UpdateReceivedRequestCountText();
                },
                (string fec) =>
                {
                    UIOpener.CloseLoadingUI("CancelRequest");
                    // A failure re-queries the friend list instead of retrying, so the list is
                    // rebuilt from fresh data.
                    OnCancelRequestFailed();
                },
                false);
        }

        private void OnCancelRequestFailed()
        {
            UIOpener.OpenLoadingUI("QueryFriends");
            Contexts.World.SendFriendQueryFriends(
                (FriendQueryFriends res) =>
                {
                    UIOpener.CloseLoadingUI("QueryFriends");

                    UIOpener.OpenToastMessage("TOASTMSG_LIST_RENEW");

                    UpdateFriendList();
                    UpdateNoRequestsAlarmPanel();
                    UpdateReceivedRequestCountText();
                });
        }

        private void OnEnable()
        {
            if (_isInitialized == false) return;

            UpdateFriendList();
            UpdateNoRequestsAlarmPanel();
            UpdateReceivedRequestCountText();
            UpdateFriendCountTextPanel();
        }

        /// <summary>
        /// Refreshes the sent-request count panel; both cancel paths and OnEnable call it.
        /// </summary>
        private void UpdateReceivedRequestCountText()
        {
            SentRequestCountTextPanel.UpdateText();
        }

        private void UpdateFriendList()
        {
            FriendListPanel.UpdateList();
        }

        private void UpdateFriendCountTextPanel()
        {
            FriendCountTextPanel.UpdateText();
        }

        private void UpdateNoRequestsAlarmPanel()
        {
            // Counts a sent request when the state is ReqSendExp and this player's side is 1, or
            // the state is ReqRecvExp and the side is 2. This is the opposite of
            // ReceivedRequestTab's test, and entities without friend info are skipped.
            var entities = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
            int requestCount = 0;
            foreach (var entity in entities)
            {
                if (!entity.HasFriendInfo()) continue;

                if (entity.GetFriendConnState() == GameEnums.FriendConnState.ReqSendExp && entity.GetFriendPlGaUIDNoOfMe() == 1)
                {
                    ++requestCount;
                }
                else if (entity.GetFriendConnState() == GameEnums.FriendConnState.ReqRecvExp && entity.GetFriendPlGaUIDNoOfMe() == 2)
                {
                    ++requestCount;
                }
            }
            NoRequestsAlarmPanel.SetActive(requestCount == 0);
        }
    }
}
