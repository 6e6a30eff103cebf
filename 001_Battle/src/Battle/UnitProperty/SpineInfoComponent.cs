/*
 * Holds a SpineInfo object from the Views namespace for the unit.
 */
using Entitas;
using Views;

namespace Battle.UnitProperty
{
    [Battle]
    public class SpineInfoComponent : IComponent
    {
        public SpineInfo Value;
    }
}
