/*
 * Event interface asking a handler to refresh its UI; toast defaults to true.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
    public interface IWorldIncidentEventHandler : IEventSystemHandler
    {
        void RefreshUI(bool toast = true);
    }
}
