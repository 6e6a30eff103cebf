/*
 * Flag with no data marking an entity for camera position syncing.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class SyncCameraPosition : IComponent
    {
    }
}
