/*
 * Shows the number of friend requests received against the FRIEND_REQ_RCV_MAX_COUNT constant,
 * using the "NUM_SLASH_NUM" text entry; the text changes only when UpdateText is called.
 */
using GameData;
using UnityEngine;
using UnityEngine.UI;
using FF;
using UI.ButtonComponents;

namespace UI.FriendMenuComponents
{
    public class ReceivedRequestCountTextPanel : MonoBehaviour
    {
        public      Text            Text;


        public void UpdateText()
        {
            int currentCount = Contexts.World.GetFriendCountReqReceived();
            int maxCount = Contexts.GetConstant<int>("FRIEND_REQ_RCV_MAX_COUNT");
            Text.text = Contexts.Meta.TextService.Get("NUM_SLASH_NUM", currentCount, maxCount );
        }
    }
}
