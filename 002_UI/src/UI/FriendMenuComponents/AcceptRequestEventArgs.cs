/*
 * Event arguments that carry one PlGaUID string, fixed at construction because the setter is
 * private.
 */
using System;

namespace UI.FriendMenuComponents
{
    public class AcceptRequestEventArgs : EventArgs
    {
        public string PlGaUID { get; private set; }

        public AcceptRequestEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }
}
