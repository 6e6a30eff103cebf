/*
 * Unique field-less flag in the Battle and BattleManager contexts, so at most one entity per
 * context holds it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, BattleManager, Unique]
public sealed class ReadyToDeactivateComponent : IComponent
{
}
