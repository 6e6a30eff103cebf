/*
 * World-context badge state. Entities are found by TargetID through its primary index. The alert,
 * dirty, count and defer values each notify Any listeners after an add or replace.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Badge
{
    [World]
    [Event(EventTarget.Any)]
    public class AlertOnComponent : IComponent
    {        
        public bool Value;
    }

    [World]
    [Event(EventTarget.Any)]
    public class ContDirtyComponent : IComponent
    {        
        public bool Value;
    }

    [World]
    [Event(EventTarget.Any)]
    public class ContNumComponent : IComponent
    {
        public int Value;
    }

    [World]
    [Event(EventTarget.Any)]
    public class ContDeferComponent : IComponent
    {
        public bool Value;
    }

    [World]
    public class TargetIDComponent : IComponent
    {
        /// <summary>
        /// At most one entity per target ID, and adding a duplicate target ID makes the index
        /// throw.
        /// </summary>
        [PrimaryEntityIndex]
        public string Value;
    }
}
