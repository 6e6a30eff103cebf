/*
 * Event interface that reports a finder touch, with its area index, through Unity's event system.
 */
using UnityEngine.EventSystems;

namespace Events
{
    public interface IWorldMapPopupEventHandler : IEventSystemHandler
    {
        void FinderTouched(int areaIndex);
    }
}
