/*
 * Unity event handler told that a dungeon finished, given the battle's name.
 */
using UnityEngine.EventSystems;

public interface IDungeonFinishedEventHandler : IEventSystemHandler
{
    void OnDungeonFinishedEvent(string battleName);
}
