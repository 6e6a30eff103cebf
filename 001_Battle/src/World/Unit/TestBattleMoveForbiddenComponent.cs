/*
 * Test-tagged Unique World marker without fields, signalling only through its presence.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Unit {
    [Unique]
    [Context(EContext.World)]
    [Test]
    public class TestBattleMoveForbiddenComponent : Entitas.IComponent { }
}
