/*
 * Unique, field-free World marker named VaultCurrency, holding no data beyond its presence.
 */
using Entitas.CodeGeneration.Attributes;
using FF.Consumable;
using UnityEngine.Assertions;

namespace World.Listener {
    [Unique]
    [Context(EContext.World)]
    [Core]
    public class VaultCurrency : Entitas.IComponent { }
}
