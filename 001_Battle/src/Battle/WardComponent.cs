/*
 * Stores the owning unit's ID string, OwnerUnitID, on a battle entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle {
    [Battle]
    public class WardComponent : Entitas.IComponent {
        public string  OwnerUnitID;
    }
}
