/*
 * Unity event handler notified when an assault is cleared.
 */
using UnityEngine.EventSystems;

public interface IAssaultClearedEventHandler : IEventSystemHandler 
{
    void OnAssaultClearedEvent();
}
