/*
 * Builds recommendation rows from the UID list in the world's FrReco component; each row shows the
 * request button and relays its request events. It does nothing when that list is null.
 */
using UI.Icons;
using UI.ButtonComponents;

using UnityEngine.UI;

using GameData;
using Utilities;
using FF;
using FF.Res;
using GameEnums;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public class M1RecommandFriendListPanel : RecommandFriendListPanel
    {
        #region overrides
        public override void UpdateList()
        {
            FrReco frReco = Contexts.World.worldFriendFrReco.Value;
            if( frReco.plGaUIDs == null ) return;

            foreach( string plGaUID in frReco.plGaUIDs ) {
                WorldEntity ec = Contexts.World.GetFriendEntity( plGaUID );
                // This compares enum order, so only states declared before Recommended produce a
                // row.
                if( ec.GetFriendConnState() < FriendConnState.Recommended ) {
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
