/*
 * Event interface reporting tokens added, with a CrnType and a long amount.
 */
using UnityEngine.EventSystems;

namespace UI
{
    public interface ITokenEffectEvent : IEventSystemHandler
    {
        void OnTokenAdded(CrnType crnType, long amount);
    }
}
