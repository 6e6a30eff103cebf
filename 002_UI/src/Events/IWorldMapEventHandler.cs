/*
 * Event interface through which Unity's event system tells a handler whether to show the title.
 */
using UnityEngine.EventSystems;

namespace Events
{
    public interface IWorldMapEventHandler : IEventSystemHandler
    {
        void ShowTitle(bool show);
    }
}
