/*
 * Start-context data for content opening: a feature instance found by its key, an object tagged
 * with a hash, and a time-state record. The hash and time components notify listeners on their own
 * entity and also Any listeners when the generated event systems process an add or replace.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Start.ContOpen
{
    [Start]
    [Event(EventTarget.Any)]
    public class FeatInstKeyComponent : IComponent
    {
        /// <summary>
        /// The primary index keeps at most one entity per key, and adding a second entity with the
        /// same key makes the index throw.
        /// </summary>
        [PrimaryEntityIndex]
        public string FeatInstKey;
        public FF.GameOpera.JsonObject.ContOpenFeat Feature;
        public string InstID;
    }

    [Start]    
    [Event(EventTarget.Self)]
    [Event(EventTarget.Any)]
    public class HashObjComponent : IComponent
    {
        public string Hash;
        public FF.GameOpera.JsonObject.ContOpen Obj;
    }

    [Start]    
    [Event(EventTarget.Self)]
    [Event(EventTarget.Any)]
    public class TimeStateComponent : IComponent
    {
        public TimeState TimeState;
        public int LoopIdx;
        public double PreT;
        public double StartT;
        public double EndT;
        public double PostT;
    }
}
