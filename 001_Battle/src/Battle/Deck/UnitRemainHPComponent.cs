/*
 * Holds a remaining HP value as an ObscuredLong; unlike the HP components, it raises no event.
 */
namespace Battle.Deck                    {
    [Battle]
    public class UnitRemainHPComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value;
    }
}
