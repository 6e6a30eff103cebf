/*
 * World-context locked and newly-added booleans, each notifying listeners on its own entity when
 * it is added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Conf
{
    [World]
    [Event(EventTarget.Self)]
    public class LockedComponent : IComponent
    {
        public bool Value;
    }

    [World]
    [Event(EventTarget.Self)]
    public class NewAddedComponent : IComponent
    {
        public bool Value;
    }
}
