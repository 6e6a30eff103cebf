/*
 * Unity event handler that sets the mail icon's state from a boolean.
 */
using UnityEngine.EventSystems;

public interface IValuBoardMailIconEventHandler : IEventSystemHandler
{
    void SetMailIcon(bool bIsOepn);
}
