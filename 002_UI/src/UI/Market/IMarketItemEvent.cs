/*
 * Event interface for an in-app allowance carrying an ID, and for in-app success.
 */
using UnityEngine.EventSystems;

namespace UI.Market
{
    public interface IMarketItemEvent : IEventSystemHandler
    {
        void TordenixInAppAllowed(string openInstID);
        void InAppSuccess();
    }
}
