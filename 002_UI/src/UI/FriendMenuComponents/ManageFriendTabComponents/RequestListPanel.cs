/*
 * Base for sent-request lists. Subclasses call OnCancelRequestFriendEvent to pass a row's cancel
 * request to subscribers such as RequestListTab.
 */
using System;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public abstract class RequestListPanel : FriendListPanel
    {
        public event EventHandler<CancelRequestEventArgs> CancelRequestFriendEvent;

        protected void OnCancelRequestFriendEvent(object sender, CancelRequestEventArgs args)
        {
            CancelRequestFriendEvent.Invoke(sender, args);
        }
    }
}
