/*
 * Event interface notifying a handler of a pass product purchase.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
    public interface IPassProductEventHandler : IEventSystemHandler
    {
        void OnPurchaseProduct();
    }
}
