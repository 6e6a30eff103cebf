/*
 * Declares a callback taking a WorldEntity and an int record value.
 */
using Entitas;

public interface IWorldIncidentAnyRecordListener
{
    void OnWorldIncidentAnyRecord(WorldEntity entity, int record);
}
