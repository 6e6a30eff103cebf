/*
 * Holds a list of int aura entity ids; the field starts null, so whoever adds this component must
 * supply the list.
 */
using Entitas;
using GameData.JsonObject;
using System.Collections.Generic;

namespace Battle.Unit
{
    [Battle]
    public class AffectedAuraEidsComponent : IComponent
    {
        public List<int> List;
    }
}
