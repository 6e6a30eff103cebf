/*
 * Event interface that passes a mission code to the handler's OnExecuteUINavatorEvent method.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
    public interface IExecuteUINavigatorEvent : IEventSystemHandler
    {
        void OnExecuteUINavatorEvent(string missionCode);
    }
}
