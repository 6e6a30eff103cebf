/*
 * Panel base that re-raises each row's accept and reject events as its own, keeping the row as
 * sender. The M1 subclass subscribes these delegates to every row it creates.
 */
using System;

namespace UI.FriendMenuComponents.ManageFriendTabComponents
{
    public abstract class ReceivedRequestListPanel : FriendListPanel
    {
        #region "delegation events"
        #region events
        public event EventHandler<AcceptRequestEventArgs> AcceptRequestEvent;
        public event EventHandler<RejectRequestEventArgs> RejectRequestEvent;
        #endregion

        
        #region event delegates
        protected void OnAcceptRequestEvent(object sender, AcceptRequestEventArgs args)
        {
            this.AcceptRequestEvent.Invoke(sender, args);
        }

        protected void OnRejectRequestEvent(object sender, RejectRequestEventArgs args)
        {
            this.RejectRequestEvent.Invoke(sender, args);
        }
        #endregion

        #endregion
    }
}
