/*
 * Declares a callback taking a WorldEntity and the last stack time as double.
 */
using Entitas;

public interface IWorldIdleStackAnyLastStackTimeListener
{
    void OnWorldIdleStackAnyLastStackTime(WorldEntity entity, double value);
}
