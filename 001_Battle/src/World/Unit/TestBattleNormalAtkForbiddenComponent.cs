/*
 * Test-tagged Unique World marker holding no data; presence is its only state.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Unit {
    [Unique]
    [Context(EContext.World)]
    [Test]
    public class TestBattleNormalAtkForbiddenComponent : Entitas.IComponent { }
}
