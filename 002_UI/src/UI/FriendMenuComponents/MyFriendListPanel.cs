/*
 * Declares the send and receive point event arguments, each holding the UID of the row's player.
 * It also declares a panel base that re-raises a row's point events as panel events, with the row
 * still as sender. This lets MyFriendTab get clicks from every row through a single subscription.
 */
using System;
using UnityEngine;

namespace UI.FriendMenuComponents
{
    public class SendPointEventArgs : EventArgs
    {
        public  string  PlGaUID   { get; private set; }
    
        public  SendPointEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }
    
    public class ReceivePointEventArgs : EventArgs
    {
        public  string  PlGaUID   { get; private set; }
    
        public  ReceivePointEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }

    public abstract class MyFriendListPanel : FriendListPanel
    {
        #region "delegation events"

        #region events
        public  event   EventHandler<SendPointEventArgs>      SendPointEvent;
        public  event   EventHandler<ReceivePointEventArgs>   ReceivePointEvent;
        #endregion

        
        #region event delegates
        protected           void    OnSendPointEvent( object sender, SendPointEventArgs  args ) {
            this.SendPointEvent.Invoke( sender, args );
        }

        protected           void    OnReceivePointEvent( object sender, ReceivePointEventArgs   args ) {
            this.ReceivePointEvent.Invoke( sender, args );
        }
        #endregion

        #endregion
    }
}
