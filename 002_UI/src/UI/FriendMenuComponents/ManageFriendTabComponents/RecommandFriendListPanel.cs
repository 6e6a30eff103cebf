/*
 * Base for recommended-friend lists. Subclasses call OnRequestFriendEvent to pass a row's friend
 * request to subscribers such as RecommandFriendTab.
 */
using System;
using UnityEngine;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public abstract class RecommandFriendListPanel : FriendListPanel
    {
        public event EventHandler<RequestFriendEventArgs> RequestFriendEvent;

        protected void OnRequestFriendEvent(object sender, RequestFriendEventArgs eventArgs)
        {
            RequestFriendEvent.Invoke(sender, eventArgs);
        }
    }
}
