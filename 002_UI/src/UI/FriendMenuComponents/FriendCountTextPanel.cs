/*
 * Shows the connected friend count against the FRIEND_MAX_COUNT constant, formatted through the
 * NUM_SLASH_NUM text key. The label only refreshes when UpdateText is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.FriendMenuComponents
{
    public class FriendCountTextPanel : MonoBehaviour
    {
        public Text Text;
        public void UpdateText()
        {
            var connectedCount = Contexts.World.GetFriendCountConnected();
            var constant = Contexts.GetConstant<int>("FRIEND_MAX_COUNT");
            Text.text = Contexts.Meta.TextService.Get("NUM_SLASH_NUM", connectedCount, constant);
        }
    }
}
