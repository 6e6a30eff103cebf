/*
 * Field-free Unique World marker tagged Test rather than Core, holding no data.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Test {
    [Unique]
    [Context(EContext.World)]
    [Test]
    public class PowerLimitOffComponent : Entitas.IComponent { }
}
