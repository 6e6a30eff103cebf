/*
 * Fills the friend list with one row per world friend entity that has friend info and a connected
 * state. Each row shows only its friend button set and forwards its send and receive point events
 * to the panel's own events.
 */
using UI.Icons;

using UnityEngine;
using UnityEngine.UI;

using GameData;
using Utilities;
using FF;
using FF.Res;
using GameEnums;

namespace UI.FriendMenuComponents
{
    public class M1MyFriendListPanel : MyFriendListPanel
    {
        #region overrides
        public override void UpdateList()
        {
            foreach( WorldEntity entity in Contexts.World.GetGroup( WorldMatcher.WorldFriendUIDKey ) ) {
                if( entity.HasFriendInfo() == false ) continue;
                if( entity.GetFriendConnState() != FriendConnState.Connected ) continue;

                FriendRow row = CreateRow();
                // Button panels are set before Init so the point-button refresh inside Init sees
                // which buttons are active.
                row.FriendButtonSetPanel.SetActive( true );
                row.RequestButtonPanel.SetActive( false );
                row.CancelRequestButtonPanel.SetActive( false );
                row.ProcessReceivedRequestButtonSetPanel.SetActive( false );

                row.Init( entity.GetFriendOtherPlGaUID() );
                row.SendPointEvent += OnSendPointEvent;
                row.ReceivePointEvent += OnReceivePointEvent;
            }
        }
        #endregion
    }
}
