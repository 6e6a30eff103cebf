/*
 * Stores a DirX facing value; Entitas notifies the entity's own listeners when it is replaced.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class FaceDirComponent : Entitas.IComponent
    {
        public GameEnums.DirX Value;
    }
}
