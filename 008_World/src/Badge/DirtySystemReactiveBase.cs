/*
 * Reactive base for badge systems over the world context; SetDirty forwards one badge ID to the
 * world's dirty marker.
 */
using Entitas;

namespace World.Badge
{
    public abstract class DirtySystemReactiveBase : ReactiveSystem<WorldEntity>
    {
        protected DirtySystemReactiveBase(WorldContext worldCtx)
            : base(worldCtx)
        {
        }

        protected void SetDirty(string badgeID)
        {
            Contexts.World.SetContBadgeDirty(badgeID);
        }
    }
}
