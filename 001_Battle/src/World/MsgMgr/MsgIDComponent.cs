/*
 * Message ID with a primary index, so each ID maps to at most one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.MsgMgr
{
    [World]
    public class MsgIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

}
