/*
 * Field-free World marker tagged Unique and Consumable; its presence alone carries meaning.
 */
using Entitas.CodeGeneration.Attributes;
using FF.Consumable;

namespace World.Consumable {
    [Consumable]
    [Unique]
    [Context(EContext.World)]
    public class UpdateTarget : Entitas.IComponent { }
}
