/*
 * Unity event handler that toggles whether the modal UI background accepts touches.
 */
using UnityEngine.EventSystems;

public interface ISetModalUIBackgroundTouchableEventHandler : IEventSystemHandler
{
    void SetModalUIBackgroundTouchable(bool value);
}
