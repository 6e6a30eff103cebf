/*
 * Holds the world entity ids of the units on the field. Listeners for any entity are told when the
 * component is added or replaced, so changing the list in place notifies no one.
 */
using System.Collections.Generic;

namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class InFieldUnitsComponent : Entitas.IComponent
    {
        /// <summary>
        /// The starting capacity of six only sizes the list up front; it does not cap the number of
        /// ids.
        /// </summary>
        public List<int>    WorldEids = new List<int>(6);
    }
}
