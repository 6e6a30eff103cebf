/*
 * Holds a plain list of int instance entity ids for SuperArmor sub-statuses.
 */
using Entitas;
using System.Collections.Generic;

namespace Battle.Unit.Status
{
    [Battle]
    public class SuperArmorSubStatusInstEidsComponent : IComponent
    {
        public List<int> Value;
    }
}
