/*
 * Declares a callback taking a StartEntity plus connection type and connection id strings.
 */
using Entitas;

public interface IStartAnyAccConnectListener
{
    void OnStartAnyAccConnect(StartEntity entity, string connType, string connID);
}
