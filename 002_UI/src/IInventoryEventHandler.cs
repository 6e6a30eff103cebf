/*
 * Unity event handler asked to refresh the inventory display.
 */
using UnityEngine.EventSystems;

public interface IInventoryEventHandler : IEventSystemHandler
{
    void UpdateInventory();
}
