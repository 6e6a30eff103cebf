/*
 * Unity event handler asked to close the topmost menu UI.
 */
using UnityEngine.EventSystems;

public interface ICloseTopMenuUIEventHandler : IEventSystemHandler
{
    void CloseTopMenuUI();
}
