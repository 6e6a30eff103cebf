/*
 * Unique, field-free World marker named UI; only its presence or absence matters.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Listener {
    [Unique]
    [Context(EContext.World)]
    [Core]
    public class UI : Entitas.IComponent { }
}
