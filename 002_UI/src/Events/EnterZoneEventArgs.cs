/*
 * Event data that carries a single zone index.
 */
using System;

namespace Events
{
    public class EnterZoneEventArgs : EventArgs
    {
        public int ZoneIndex;
    }
}
