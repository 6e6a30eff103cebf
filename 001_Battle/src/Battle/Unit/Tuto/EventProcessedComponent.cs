/*
 * Keeps a plain int Count of processed events in the Tuto namespace.
 */
using Entitas;

namespace Battle.Unit.Tuto
{
    [Battle]
    public class EventProcessedComponent : IComponent
    {
        public int Count;
    }
}
