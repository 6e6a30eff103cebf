/*
 * Field-free Core marker for World entities; whether an entity carries it is all it records.
 */
using Entitas.CodeGeneration.Attributes;
using FF.Const;
using FF.Items;

namespace World.Inven {
    [Core]
    [Context(EContext.World)]
    public class ItemForInvenComponent : Entitas.IComponent {
    }
}
