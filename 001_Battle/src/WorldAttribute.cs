/*
 * Tags Entitas components for code generation into the context named World.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class WorldAttribute : ContextAttribute {

    public WorldAttribute() : base("World") {
    }
}
