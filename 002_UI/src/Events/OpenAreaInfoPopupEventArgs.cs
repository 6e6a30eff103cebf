/*
 * Event data that carries a single area index.
 */
using System;

namespace Events
{
    public class OpenAreaInfoPopupEventArgs : EventArgs
    {
        public int AreaIndex;
    }
}
