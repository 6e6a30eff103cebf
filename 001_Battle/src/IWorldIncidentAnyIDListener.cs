/*
 * Declares a callback taking a WorldEntity and a room id string.
 */
using Entitas;

public interface IWorldIncidentAnyIDListener
{
    void OnWorldIncidentAnyID(WorldEntity entity, string roomID);
}
