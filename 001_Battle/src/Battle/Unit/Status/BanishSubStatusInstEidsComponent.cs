/*
 * Holds a plain list of int instance entity ids for Banish sub-statuses.
 */
using Entitas;
using System.Collections.Generic;


namespace Battle.Unit.Status
{
    [Battle]
    public class BanishSubStatusInstEidsComponent : IComponent
    {
        public List<int> Value;
    }
}
