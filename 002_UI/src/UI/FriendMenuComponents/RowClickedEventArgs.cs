/*
 * Carries the UID of the player whose row was clicked.
 */
using System;

namespace UI.FriendMenuComponents
{
    public class RowClickedEventArgs : EventArgs
    {
        public  string  PlGaUID   { get; private set; }
    
        public  RowClickedEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }
}
