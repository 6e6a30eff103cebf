/*
 * Declares a callback taking a WorldEntity and a bool init-state value.
 */
using Entitas;

public interface IWorldPartyAnyInitStateListener
{
    void OnWorldPartyAnyInitState(WorldEntity entity, bool value);
}
