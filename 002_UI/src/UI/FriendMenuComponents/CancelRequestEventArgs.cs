/*
 * Event arguments that carry one PlGaUID string, fixed at construction because the setter is
 * private.
 */
using System;

namespace UI.FriendMenuComponents
{
    public class CancelRequestEventArgs : EventArgs
    {
        public string PlGaUID { get; private set; }

        public CancelRequestEventArgs(string plGaUID)
        {
            PlGaUID = plGaUID;
        }
    }
}
