/*
 * Integer id for Battle, Meta and World entities; the primary index looks up one entity per value,
 * so values must be unique within a context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Meta, World]
public sealed class IdComponent : IComponent
{
    [PrimaryEntityIndex]
    public int Value;
}
