/*
 * Unity event handler asked to clear the whole modal UI stack.
 */
using UnityEngine.EventSystems;

public interface IClearModalUIStackEventHandler : IEventSystemHandler
{
    void ClearModalUIStack();
}
