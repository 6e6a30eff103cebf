/*
 * Shows recommended players with a rate-limited refresh. Start subscribes to the list panel's
 * friend-request and row-change events and then runs the first refresh itself, since OnEnable ran
 * earlier and returned. A refresh click starts a cooldown, asks the server for new recommendations
 * and rebuilds the list. Update counts the cooldown down and re-enables the button at zero. Friend
 * requests go through RequestFriendProcedure, and only a success rebuilds the list.
 */
using ButtonComponents.DarkableButtonComponents;
using FF;
using FF.Res;
using UI.ButtonComponents;
using UnityEngine;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class RecommandFriendTab : MonoBehaviour
    {
        private bool _isInitialized;

        public float RefreshCooltime = 3f;

        public FriendCountTextPanel FriendCountTextPanel;
        public GameObject NoFriendsAlarmPanel;
        public RecommandFriendListPanel RecommandFriendListPanel;
        public DarkableButton RefreshButton;


        public RequestFriendProcedure _requestFriendProcedure = new RequestFriendProcedure();

        private float _remainRefreshCooltime;


        public void Start()
        {
            _isInitialized = true;

            RecommandFriendListPanel.RequestFriendEvent += OnRequestFriendEvent;
            RecommandFriendListPanel.Rows.CollectionChanged += OnCollectionChanged;

            OnEnable();
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateNoFriendsAlarmPanel();
        }

        private void OnRequestFriendEvent(object sender, RequestFriendEventArgs args)
        {
            string plGaUID = args.PlGaUID;

            _requestFriendProcedure.Run(plGaUID, (bool isSuccess) =>
                                                {
                                                    if (isSuccess == false) return;

                                                    // The list is cleared before UpdateList, so its rows
                                                    // are built again from current data.
                                                    RecommandFriendListPanel.CleanUp();
                                                    RecommandFriendListPanel.UpdateList();
                                                });
        }

        private void OnEnable()
        {
            if (_isInitialized == false) return;


            UpdateFriendCountText();
            UpdateNoFriendsAlarmPanel();
            UpdateFriendList();
            UpdateRefreshButton();
        }

        private void Update()
        {
            // 새로 고침 쿨타임 카운트
            if (_remainRefreshCooltime > 0f)
            {
                // Unscaled time keeps the countdown running even when Time.timeScale is changed or
                // set to zero.
                _remainRefreshCooltime -= Time.unscaledDeltaTime;
                if (_remainRefreshCooltime <= 0f)
                {
                    // The value is clamped to exactly zero because UpdateRefreshButton enables the
                    // button only when it equals 0. With RefreshCooltime at 3, the button comes
                    // back after about 3 seconds.
                    _remainRefreshCooltime = 0f;
                    UpdateRefreshButton();
                }
            }
        }

        private void UpdateFriendCountText()
        {
            FriendCountTextPanel.UpdateText();
        }

        public void OnClickRefreshButton()
        {
            // 잔여 쿨타임 중이면 리턴시킨다.
            if (_remainRefreshCooltime > 0f) return;
            // The cooldown starts before the request is sent, so further clicks are ignored even
            // while the response is pending.
            _remainRefreshCooltime = RefreshCooltime;

            UIOpener.OpenLoadingUI("RefreshRecommandFriend");
            Contexts.World.SendFriendRefreshFrReco(
                (FriendRefreshFrRecoV2   res) =>
                {
                    UIOpener.CloseLoadingUI("RefreshRecommandFriend");

                    UpdateNoFriendsAlarmPanel();
                    CleanUpFriendList();
                    UpdateFriendList();
                });

            // This runs right after sending, so the button is disabled for the whole cooldown.
            UpdateRefreshButton();
        }

        private void CleanUpFriendList()
        {
            RecommandFriendListPanel.CleanUp();
        }

        private void UpdateNoFriendsAlarmPanel()
        {
            int count = 0;
            // Counts recommended players whose connection state is below ReqSendExp in enum order.
            // The notice shows when that count is zero.
            foreach (var plGaUID in Contexts.World.worldFriendFrReco.Value.plGaUIDs)
            {
                var connState = Contexts.World.GetFriendEntity(plGaUID).GetFriendConnState();
                if (connState < GameEnums.FriendConnState.ReqSendExp)
                {
                    ++count;
                }
            }
            NoFriendsAlarmPanel.SetActive(count == 0);
        }

        private void UpdateFriendList()
        {
            RecommandFriendListPanel.UpdateList();
        }

        private void UpdateRefreshButton()
        {
            RefreshButton.SetButtonState(_remainRefreshCooltime == 0 ? ButtonState.Normal : ButtonState.Disabled, false);
        }
    }
}
