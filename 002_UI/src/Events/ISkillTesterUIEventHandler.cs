/*
 * Event interface that passes an int damage-toggle mode to handlers through Unity's event system.
 */
using GameEnums;
using UnityEngine.EventSystems;

namespace Events
{
    public interface ISkillTesterUIEventHandler : IEventSystemHandler
    {
        void OnDamageToggle(int mode);
    }
}
