/*
 * Unity event handler that changes the world's time type by its name.
 */
using UnityEngine.EventSystems;

public interface IWorldChangeTimeTypeEventHandler : IEventSystemHandler
{
    void ChangeTimeType(string TimeName);
}
