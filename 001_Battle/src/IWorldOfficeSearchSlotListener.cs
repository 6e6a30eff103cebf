/*
 * Declares a callback taking a WorldEntity and a Search.Slot value.
 */
using Entitas;
using static FF.Res.Office;

public interface IWorldOfficeSearchSlotListener
{
    void OnWorldOfficeSearchSlot(WorldEntity entity, Search.Slot value);
}
