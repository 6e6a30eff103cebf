/*
 * Event interface passing the on/off state of the test battle button.
 */
using UnityEngine.EventSystems;

namespace FF.Events
{
    public interface ITestBattleUIEventHandler : IEventSystemHandler
    {
        void OnToggleTestBattleButton(bool toggleOn);
    }
}
