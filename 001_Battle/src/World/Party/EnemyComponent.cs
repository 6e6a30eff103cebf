/*
 * Unique, field-free World marker; carrying it is the whole meaning of EnemyComponent.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Party {
    [Unique]
    [Core]
    [Context(EContext.World)]
    public class EnemyComponent : Entitas.IComponent { }
}
