/*
 * Maps int keys to AttenuationAttackHitInfo entries; the dictionary starts null until the adder
 * supplies one.
 */
using Entitas;
using GameData.JsonObject;
using System.Collections.Generic;

namespace Battle.Unit
{
    [Battle]
    public class AttenuationAttackHitInfoComponent : IComponent
    {
        public Dictionary<int, AttenuationAttackHitInfo> Infos;
    }
}
