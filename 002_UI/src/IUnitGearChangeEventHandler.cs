/*
 * Unity event handler told that a unit's gear changed, along with a replace flag.
 */
using UnityEngine.EventSystems;

public interface IUnitGearChangeEventHandler : IEventSystemHandler
{
    void UnitGearChange(bool replace);
}
