/*
 * Holds a list of world entity ids and notifies listeners for any entity when it is added or
 * replaced. Editing the list in place raises no event.
 */
using System.Collections.Generic;

namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class OutFieldUnitsComponent : Entitas.IComponent
    {
        /// <summary>
        /// The capacity of six only presizes the list; it does not limit it.
        /// </summary>
        public    List<int>    WorldEids = new List<int>(6);
    }
}
