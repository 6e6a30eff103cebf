/*
 * Carries the UID of the player that a row's request button refers to.
 */
using System;

namespace UI.FriendMenuComponents
{
    public class RequestFriendEventArgs : EventArgs
    {
        public  string  PlGaUID   { get; private set; }
    
        public  RequestFriendEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }
}
