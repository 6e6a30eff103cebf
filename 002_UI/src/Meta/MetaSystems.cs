/*
 * Top-level meta feature whose only child is the service registration feature.
 */
using Entitas;

namespace Meta {
    public sealed class MetaSystems : Feature {
        public MetaSystems(Contexts contexts, Services metaServices) {
            Add(new ServiceRegistrationSystems(contexts, metaServices));
        }
    }
}
