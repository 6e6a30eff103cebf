/*
 * Event interface notifying a handler that a user unit was added in a test battle.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
    public interface ITestBattleEventHandler : IEventSystemHandler
    {
        void UserUnitAdded();
    }
}
