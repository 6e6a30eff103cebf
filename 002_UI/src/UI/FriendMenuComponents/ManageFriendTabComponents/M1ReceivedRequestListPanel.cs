/*
 * Keeps the received-request list in step with the world friend entities. It gathers the UIDs of
 * the other players that match its conditions, lets DeleteInvalidRows drop rows whose UIDs are no
 * longer listed, then adds rows only for UIDs without one. Each new row shows the accept and
 * reject buttons, and its events are relayed by the base panel.
 */
using UI.Icons;

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using GameData;
using Utilities;
using FF;
using GameEnums;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class M1ReceivedRequestListPanel : ReceivedRequestListPanel
    {
        #region overrides
        public override void UpdateList()
        {
            var targetPlGaUIDList = new List<string>();
            var worldEntity = Contexts.World.GetGroup( WorldMatcher.WorldFriendUIDKey );
            var entities = worldEntity.GetEntities();
            
            // make a list of user guid who meets requirement 
            foreach( WorldEntity entity in entities ) {
                if( entity.HasFriendInfo() == false ) continue;
                // A Recommended entity counts when the player's number in it isn't 1, and a
                // Requested one when it isn't 2. These are the exact complements of
                // M1RequestListPanel's conditions, so each such entity lands in exactly one of the
                // two lists.
                bool isPlGaUID1IsMe = entity.GetFriendConnState() == FriendConnState.Recommended && entity.GetFriendPlGaUIDNoOfMe() != 1;
                bool isPlGaUID2IsMe = entity.GetFriendConnState() == FriendConnState.Requested && entity.GetFriendPlGaUIDNoOfMe() != 2;
                if( isPlGaUID1IsMe || isPlGaUID2IsMe ) {
                    targetPlGaUIDList.Add( entity.GetFriendOtherPlGaUID() );
                }
            }
            
            DeleteInvalidRows( targetPlGaUIDList );

            foreach(var plGaUID in targetPlGaUIDList)
            {
                // Existing rows are left as they are, so only new UIDs get a row and handlers.
                if (Rows.Where(row => row.PlGaUID == plGaUID).Count() <= 0)
                {
                    FriendRow row = CreateRow();
                    row.FriendButtonSetPanel.SetActive( false );
                    row.RequestButtonPanel.SetActive( false );
                    row.CancelRequestButtonPanel.SetActive( false );
                    row.ProcessReceivedRequestButtonSetPanel.SetActive( true );
                    row.Init( plGaUID );
                    row.AcceptRequestEvent += OnAcceptRequestEvent;
                    row.RejectRequestEvent += OnRejectRequestEvent;
                }
            }
        }
        #endregion
    }
}
