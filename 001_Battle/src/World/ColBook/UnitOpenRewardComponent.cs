/*
 * Holds one world-wide set of unit IDs and notifies Any listeners when the set is added or
 * replaced.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.ColBook
{
    [World]
    [Unique]
    [Event(EventTarget.Any)]
    public class UnitOpenRewardComponent : IComponent
    {
        /// <summary>
        /// HashSet does not override Equals, so this index matches only the same set instance, not
        /// another set with the same contents.
        /// </summary>
        [PrimaryEntityIndex]
        public HashSet<string> UnitIDs;
    }
}
