/*
 * Declares a callback taking a WorldEntity and a List of InfiDgn.Buff entries.
 */
using System.Collections.Generic;
using Entitas;
using static FF.Res.RoomMgr;

public interface IWorldInfiDgnAnyAbyssBuffListener
{
    void OnWorldInfiDgnAnyAbyssBuff(WorldEntity entity, List<InfiDgn.Buff> buffs);
}
