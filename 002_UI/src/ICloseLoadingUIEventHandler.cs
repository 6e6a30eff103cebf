/*
 * Unity event handler that closes the loading UI tied to a request ID.
 */
using UnityEngine.EventSystems;

public interface ICloseLoadingUIEventHandler : IEventSystemHandler
{
    void CloseLoadingUI(string requestID);
}
