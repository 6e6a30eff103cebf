/*
 * Event data that carries an area index and an instance ID string.
 */
using System;

namespace Events
{
    public class OpenEclipseBattleLobbyEventArgs : EventArgs
    {
        public int AreaIndex;
        public string InstID;
    }
}
