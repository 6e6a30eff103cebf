/*
 * Groups debug systems under one Feature; its constructor adds none.
 */
using Entitas;
using World.Debug.Systems;

namespace World.Debug
{
    public class DebugSystems : Feature
    {
        public DebugSystems(Contexts contexts)
        {
        }
    }
}
