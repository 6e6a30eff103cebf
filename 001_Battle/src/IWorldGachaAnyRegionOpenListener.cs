/*
 * Declares a callback taking a WorldEntity, an open id, menu id list and last selected menu id.
 */
using System.Collections.Generic;
using Entitas;

public interface IWorldGachaAnyRegionOpenListener
{
    void OnWorldGachaAnyRegionOpen(WorldEntity entity, string openID, List<string> menuIDs, string lastSelMenuID);
}
