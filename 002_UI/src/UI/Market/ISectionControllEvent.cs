/*
 * Event interface asking a section to refresh after a timeout.
 */
using UnityEngine.EventSystems;

namespace UI.Market
{
    public interface ISectionControllEvent : IEventSystemHandler
    {
        void RefreshByTimeout();
    }
}
