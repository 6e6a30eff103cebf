/*
 * Holds a plain list of int instance entity ids for Charm sub-statuses.
 */
using Entitas;
using System.Collections.Generic;


namespace Battle.Unit.Status
{
    [Battle]
    public class CharmSubStatusInstEidsComponent : IComponent
    {
        public List<int> Value;
    }
}
