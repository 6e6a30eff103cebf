/*
 * Holds the battle-entry status as one shared World component with a battle name and ID, and
 * notifies any listener when it is set or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;

namespace World.EntryBattle
{
    [WorldAttribute, Unique, Event(EventTarget.Any)]
    public class StatusComponent : IComponent
    { 
        public string BattleName;
        public string BattleID;
    }
}
