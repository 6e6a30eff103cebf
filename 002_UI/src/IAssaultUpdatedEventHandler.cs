/*
 * Unity event handler notified when assault data is updated.
 */
using UnityEngine.EventSystems;

public interface IAssaultUpdatedEventHandler : IEventSystemHandler
{
    void OnAssaultUpdatedEvent();
}
