/*
 * Declares a callback taking a StartEntity and its new Start.LaunchState value.
 */
using Entitas;

public interface IStartAnyLaunchStateListener
{
    void OnStartAnyLaunchState(StartEntity entity, Start.LaunchState value);
}
