/*
 * Toggles a touch-blocking cover; IEventSystemHandler lets Unity's ExecuteEvents reach it.
 */
using UnityEngine.EventSystems;

public interface IActivateTouchBlockCoverEventHandler : IEventSystemHandler
{
    void OnActivateTouchBlockCoverEvent(bool value);
}
