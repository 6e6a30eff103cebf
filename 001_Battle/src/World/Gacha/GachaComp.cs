/*
 * Holds two single gacha states that raise Any events on change: the opened region with its menu
 * IDs and last selection, and a pickup unit ID.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using System.Collections.Generic;

namespace World.Gacha
{
    [WorldAttribute, Event(EventTarget.Any), Unique]
    public class RegionOpenComponent : IComponent
    {
        public string OpenID;
        /// <summary>
        /// Adding to this list in place raises no event; listeners run only when the component is
        /// replaced.
        /// </summary>
        public List<string> MenuIDs;
        public string LastSelMenuID;
    }

    [WorldAttribute, Event(EventTarget.Any), Unique]
    public class PickupComponent : IComponent
    {
        public string UnitID;
    }
}
