/*
 * Unity event handler notified when clash data is updated.
 */
using UnityEngine.EventSystems;

public interface IClashUpdatedEventHandler : IEventSystemHandler 
{
    void OnClashUpdatedEvent();
}
