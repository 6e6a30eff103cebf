/*
 * Declares a callback taking a StartEntity and two bools: networking and network-busy.
 */
using Entitas;

public interface IStartAnyNetworkStatusListener
{
    void OnStartAnyNetworkStatus(StartEntity entity, bool networking, bool networkBusy);
}
