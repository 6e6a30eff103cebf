/*
 * A unique world component that holds content-open instances both as a list and as a dictionary
 * keyed by string, along with a game time. It notifies Any listeners when it is added or replaced.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF.GameOpera.JsonObject;

namespace World.Quest
{
    [World]
    [Unique]
    [Event(EventTarget.Any)]
    public class InstsComponent : IComponent
    {
        public double gameTime;
        public List<ContOpenInst> coInstsArr;
        /// <summary>
        /// The list and the dictionary are independent fields, so each replace has to supply both
        /// with matching contents.
        /// </summary>
        public Dictionary<string, ContOpenInst> coInstsDic;
    }
}
