/*
 * Obsolete event interface for the deliver, open and result stages of a gacha box; referencing it
 * raises a warning.
 */
using UnityEngine.EventSystems;

namespace UI.Market
{
    [System.Obsolete]
    public interface IGachaBoxEvent : IEventSystemHandler
    {
        void DeliverStarted();
        void DeliverFinished();
        void BoxOpened();
        void ResultFinished();
    }
}
