/*
 * Keeps the sent-request list in step with the world friend entities, following the same pattern
 * as M1ReceivedRequestListPanel. It collects matching UIDs, drops rows not in that list through
 * DeleteInvalidRows, then adds rows only for new UIDs. Each new row shows the cancel button and
 * relays its cancel event.
 */
using UI.Icons;

using System.Linq;
using UnityEngine.UI;

using GameData;
using Utilities;
using FF;
using GameEnums;
using System.Collections.Generic;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class M1RequestListPanel : RequestListPanel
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
                // Counts a Recommended entity where the player is number 1, or a Requested one
                // where the player is number 2.
                bool isPlGaUID1IsMe = entity.GetFriendConnState() == FriendConnState.Recommended && entity.GetFriendPlGaUIDNoOfMe() == 1;
                bool isPlGaUID2IsMe = entity.GetFriendConnState() == FriendConnState.Requested && entity.GetFriendPlGaUIDNoOfMe() == 2;
                if( isPlGaUID1IsMe || isPlGaUID2IsMe ) {
                    targetPlGaUIDList.Add( entity.GetFriendOtherPlGaUID() );
                }
            }
            
            DeleteInvalidRows( targetPlGaUIDList );

            foreach(var plGaUID in targetPlGaUIDList)
            {
                // A UID that already has a row keeps it unchanged.
                if (Rows.Where(row => row.PlGaUID == plGaUID).Count() <= 0)
                {
                    FriendRow row = CreateRow();
                    row.FriendButtonSetPanel.SetActive( false );
                    row.RequestButtonPanel.SetActive( false );
                    row.CancelRequestButtonPanel.SetActive( true );
                    row.ProcessReceivedRequestButtonSetPanel.SetActive( false );
                    row.Init( plGaUID );
                    row.CancelRequestFriendEvent += OnCancelRequestFriendEvent;
                }
            }
        }
        #endregion
    }
}
