/*
 * Runs the friend tab. On each enable it refreshes the friend count, the list, the no-friends
 * notice, the point counts and the send-and-receive-all button, and it listens for inventory count
 * changes to keep the point total current. Point clicks from any row arrive through
 * MyFriendListPanel's events. Receiving checks availability, the daily cap and whether the point
 * was already taken before calling the server; sending checks only whether a point was already
 * sent. Server success callbacks show toasts and reward popups and refresh the affected texts.
 * Changes to the panel's Rows collection re-evaluate the no-friends notice.
 */
using System;
using System.Collections.Specialized;

using ButtonComponents;
using FF;
using FF.Res;
using GameData;
using UI.ButtonComponents;
using UI.Icons;
using Utilities;

using UnityEngine;
using UnityEngine.UI;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI.FriendMenuComponents
{
    public class MyFriendTab : MonoBehaviour, IWorldInvenAnyItemCountListener
    {
        private         bool                    _isInitialized = false;

        public          FriendCountTextPanel                                FriendCountTextPanel;
        public          Text                                                PointText;
        
        public          MyFriendListPanel                                   MyFriendListPanel;
        public          GameObject                                          NoFriendsAlarmPanel;
        
        public          Text                                                ReceivedPointsText;
        public          DarkableButton                                      SendAndReceiveAllPointsButton;
        
        
        // unity methods
        public void Start()
        {
            // The subscriptions are made once here, not in OnEnable, so re-enabling the tab
            // doesn't add them again. OnEnable is called by hand because Unity's first OnEnable
            // comes before Start and returns early on the flag.
            _isInitialized = true;

            MyFriendListPanel.ReceivePointEvent   += OnReceivePointEvent;
            MyFriendListPanel.SendPointEvent      += OnSendPointEvent;
            MyFriendListPanel.Rows.CollectionChanged            += OnMyFriendListPanelUpdated;
            
            OnEnable();
        }

        private void OnMyFriendListPanelUpdated(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The notice depends on the world's connected-friend count, not on the row count.
            UpdateNoFriendsAlarmPanel();
        }

        private void OnReceivePointEvent(object sender, ReceivePointEventArgs args)
        {
            string plGaUID          = args.PlGaUID;
            WorldEntity fe          = Contexts.World.GetFriendEntity( plGaUID );
            
            // The checks run in this order, so a friend with nothing waiting gets the no-gift
            // toast even when the daily cap is also reached.
            if( fe.IsFriendPointSentByOtherAvail() == false )
            {
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_NO_GIFT" );
                return;
            }

            int frPointReceivedToday    = Contexts.World.GetFrPointReceivedToday();
            int frPointMaxCountPerDay   = Contexts.GetConstant<int>( "FRIEND_POINT_MAX_COUNT_DAY" );
            // Example: with the constant at 10 and 10 points already taken today, the cap toast
            // shows and no request is sent.
            if( frPointReceivedToday >= frPointMaxCountPerDay )
            {
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_TAKE_GIFT_MAX" );
                return;
            }

            if( fe.IsFriendPointReceivedToday() )
            {
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_ALREADY_TAKE_GIFT" );
                return;
            }

            // On success, only the all-points button and the received count are refreshed; the
            // empty failure callback shows nothing and leaves the UI unchanged.
            Contexts.World.SendFriendReceiveFrPoint( plGaUID, res =>
            {
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_TAKE_GIFT" );
                
                UIOpener.OpenCommonValuPopupUI( res.addValuResults );
                
                UpdateSendAndReceiveAllPointsButton();
                UpdateReceivedPointsText();
            }, fec =>
            {
            } );
        }

        private void OnSendPointEvent(object sender, SendPointEventArgs args)
        {
            string plGaUID          = args.PlGaUID;
            WorldEntity fe          = Contexts.World.GetFriendEntity( plGaUID );
            if( fe.IsFriendPointSentByMeToday() )
            {
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_ALREADY_SEND_GIFT" );
                return;
            }
            
            Contexts.World.SendFriendSendFrPoint( plGaUID, res =>
            {
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_SEND_GIFT" );
                // Sending doesn't change the received count, so only the all-points button is
                // refreshed.
                UpdateSendAndReceiveAllPointsButton();
            }, fec =>
            {
            } );
        }
        
        // public
        public bool IsReadyToSendAndReceiveAllPoints()
        {
            // Only connected friends with friend info are counted.
            int sendableCount = 0;
            int receivableCount = 0;

            foreach (WorldEntity friendEntity in Contexts.World.GetGroup(
                WorldMatcher.WorldFriendUIDKey))
            {
                if (friendEntity.HasFriendInfo() == false)
                {
                    continue;
                }

                if (friendEntity.GetFriendConnState() != GameEnums.FriendConnState.Connected)
                {
                    continue;
                }

                if (friendEntity.IsFriendPointSentByMeToday() == false)
                {
                    sendableCount++;
                }

                if (friendEntity.IsFriendPointSentByOtherAvail() == true &&
                    friendEntity.IsFriendPointReceivedToday() == false)
                {
                    receivableCount++;
                }
            }

            int receivedPointToday = Contexts.World.GetFrPointReceivedToday();
            int maxReceivePoint = Contexts.GetConstant<int>("FRIEND_POINT_MAX_COUNT_DAY");
            
            // True when any friend can still be sent a point, or when the daily cap isn't reached
            // and someone has a point waiting. For example, 0 sendable and 3 receivable with 10 of
            // a cap of 10 already taken gives false.
            return (sendableCount > 0 || (receivedPointToday < maxReceivePoint && receivableCount > 0));
        }

        public void OnClickSendAndReceiveAllPointsButton()
        {
            // The same check that greys out the button also guards the click, so pressing the
            // greyed button shows a toast instead.
            if( IsReadyToSendAndReceiveAllPoints() == false )
            {
                UIOpener.OpenToastMessage( "TOASTMSG_NO_FRIEND_GIVE_N_TAKE_ALL" );
                return;
            }
            
            // The loading UI is closed in the success callback using the same key; no failure
            // callback is passed here.
            UIOpener.OpenLoadingUI( "SendRcvAllPoints" );
            Contexts.World.CallFriendSendRcvAllPoints( res =>
            {
                UIOpener.CloseLoadingUI( "SendRcvAllPoints" );
                UIOpener.OpenToastMessage( "TOASTMSG_FRIEND_GIVE_N_TAKE_ALL" );
                UIOpener.OpenCommonValuPopupUI( res.addValuResults );
                
                UpdateSendAndReceiveAllPointsButton();
                UpdateReceivedPointsText();
            } );
        }

        
        // unity methods
        private void OnEnable()
        {
            if( !_isInitialized )
            {
                return;
            }
            
            UpdateFriendCountText();
            UpdateFriendList();
            UpdateNoFriendsAlarmPanel();
            UpdatePointText();
            UpdateReceivedPointsText();
            UpdateSendAndReceiveAllPointsButton();
            
            // Added on each enable and removed in OnDisable, so count updates arrive only while
            // the tab is active.
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener( this );
        }
        
        private void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener( this );
        }

        // private
        private void UpdateFriendCountText()
        {
            this.FriendCountTextPanel.UpdateText();
        }

        private void UpdateFriendList()
        {
            this.MyFriendListPanel.UpdateList();
        }

        private void UpdateNoFriendsAlarmPanel()
        {
            // The notice shows exactly when the connected-friend count is zero.
            NoFriendsAlarmPanel.SetActive( Contexts.World.GetFriendCountConnected() == 0 );
        }

        private void UpdatePointText()
        {
            string pointId = Contexts.GetConstant<String>( "FRIEND_POINT_ITEM_ID" );
            // Reads the inventory count of the item named by the FRIEND_POINT_ITEM_ID constant.
            var count = Contexts.World.GetItemEntity( pointId ).worldInvenItemCount.Value;
            PointText.text = $"{count}";
        }

        private void UpdateReceivedPointsText()
        {
            int currentCount = Contexts.World.GetFrPointReceivedToday();
            int maxCount = Contexts.GetConstant<int>("FRIEND_POINT_MAX_COUNT_DAY");
            // Fills the "NUM_SLASH_NUM" text entry with today's received count and the daily
            // maximum, e.g. 3 and 10.
            ReceivedPointsText.text = Contexts.Meta.TextService.Get("NUM_SLASH_NUM", currentCount, maxCount );
        }

        private void UpdateSendAndReceiveAllPointsButton()
        {
            SendAndReceiveAllPointsButton.SetButtonState( IsReadyToSendAndReceiveAllPoints() ? DarkableButtonComponents.ButtonState.Normal : DarkableButtonComponents.ButtonState.Disabled );
        }


        /// <summary>
        /// Any item count change refreshes the point total; the entity and value passed in are not
        /// used.
        /// </summary>
        public void OnWorldInvenAnyItemCount( WorldEntity entity, int value )
        {
            UpdatePointText();
        }
    }
}
