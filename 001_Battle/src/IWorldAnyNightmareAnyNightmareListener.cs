/*
 * Declares a callback taking a WorldEntity and a FF.Res.RoomMgr.Nightmare value.
 */
using Entitas;
using FF.Res;

public interface IWorldAnyNightmareAnyNightmareListener
{
    void OnWorldAnyNightmareAnyNightmare(WorldEntity entity, FF.Res.RoomMgr.Nightmare value);
}
