/*
 * Event data that carries a single area index.
 */
using System;

namespace Events
{
    public class UnlockAreaEventArgs : EventArgs
    {
        public int AreaIndex;
    }
}
