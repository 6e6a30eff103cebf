/*
 * Event interface with an OnPurchaseProduct callback for world explore.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
    public interface IWorldExploreEventHandler : IEventSystemHandler
    {
        void OnPurchaseProduct();
    }
}
