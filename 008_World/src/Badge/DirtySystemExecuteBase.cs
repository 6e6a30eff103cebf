/*
 * Abstract base for per-tick badge systems; subclasses supply Execute.
 */
using Entitas;

namespace World.Badge
{
    public abstract class DirtySystemExecuteBase : IExecuteSystem
    {
        #region override
        public abstract void Execute();
        #endregion
    }
}
