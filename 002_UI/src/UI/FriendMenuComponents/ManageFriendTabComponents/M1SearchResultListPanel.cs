/*
 * Turns the base panel's searched UIDs into rows with a request button. It leaves out every UID
 * whose friend entity matches the sent-request conditions used by M1RequestListPanel. Rows for
 * UIDs no longer listed are removed first, and only UIDs without a row get a new one.
 */
#region usings

using System.Linq;
using System.Collections.Generic;

using UI.Icons;
using Utilities;
using FF;
using GameEnums;

#endregion

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class M1SearchResultListPanel : SearchResultListPanel
    {
        #region overrides
        public override void UpdateList()
        {
            var targetPlGaUIDList = new List<string>();
            foreach(var plGaUID in _plGaUIDs ) {
                WorldEntity ec = Contexts.World.GetFriendEntity( plGaUID );
                
                bool isPlGaUID1IsMe = ec.GetFriendConnState() == FriendConnState.Recommended && ec.GetFriendPlGaUIDNoOfMe() == 1;
                bool isPlGaUID2IsMe = ec.GetFriendConnState() == FriendConnState.Requested && ec.GetFriendPlGaUIDNoOfMe() == 2;
                // Everyone else stays in the results, including connected friends and players
                // whose requests were received.
                if (isPlGaUID1IsMe == false && isPlGaUID2IsMe == false)
                {
                    targetPlGaUIDList.Add(plGaUID);
                }
            }
            
            DeleteInvalidRows( targetPlGaUIDList );

            foreach(var plGaUID in targetPlGaUIDList)
            {
                if (Rows.Where(row => row.PlGaUID == plGaUID).Count() <= 0)
                {
                    FriendRow row = CreateRow();
                    row.FriendButtonSetPanel.SetActive( false );
                    row.RequestButtonPanel.SetActive( true );
                    row.CancelRequestButtonPanel.SetActive( false );
                    row.ProcessReceivedRequestButtonSetPanel.SetActive( false );
                    row.Init( plGaUID );
                    row.RequestFriendEvent += OnRequestFriendEvent;
                }
            }
        }
        #endregion
    }
}
