/*
 * A unique field-less flag, so at most one entity in the Battle context carries it.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Unique]
    public class ResetCmdComponent : Entitas.IComponent
    {

    }
}
