/*
 * Declares a callback taking a WorldEntity and a bool new-added value.
 */
using Entitas;

public interface IWorldConfNewAddedListener
{
    void OnWorldConfNewAdded(WorldEntity entity, bool value);
}
