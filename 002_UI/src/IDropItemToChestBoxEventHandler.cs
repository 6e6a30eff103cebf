/*
 * Unity event handler that drops a battle-drop item into a chest box.
 */
using UnityEngine.EventSystems;

public interface IDropItemToChestBoxEventHandler : IEventSystemHandler
{
    void DropItemToChestBox(GameEnums.BattleDrop dropType);
}
