/*
 * Unity event handler asked to clear the whole menu UI stack.
 */
using UnityEngine.EventSystems;

public interface IClearMenuUIStackEventHandler : IEventSystemHandler
{
    void ClearMenuUIStack();
}
