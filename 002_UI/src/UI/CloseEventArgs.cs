/*
 * Event arguments carrying an instance ID that is set once at construction.
 */
using System;

namespace UI
{
    public class CloseEventArgs:EventArgs
    {
        public CloseEventArgs(int instanceID)
        {
            InstanceID = instanceID;
        }

        public int InstanceID { get; private set; }
    }
}
