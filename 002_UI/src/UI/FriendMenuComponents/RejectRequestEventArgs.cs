/*
 * Carries the UID of the player whose request a row's reject button refers to.
 */
using System;

namespace UI.FriendMenuComponents
{
    public class RejectRequestEventArgs : EventArgs
    {
        public  string  PlGaUID   { get; private set; }
    
        public  RejectRequestEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }
}
