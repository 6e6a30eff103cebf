/*
 * Declares a callback taking a StartEntity and the current hash as a string.
 */
using Entitas;

public interface IStartAnyGameOperaStateListener
{
    void OnStartAnyGameOperaState(StartEntity entity, string currHash);
}
