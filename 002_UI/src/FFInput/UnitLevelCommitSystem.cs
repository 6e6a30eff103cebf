/*
 * Holds the contexts and a live Entitas group of world entities that carry a unit's old-level
 * component, built once in the constructor.
 */
using Entitas;
using FF.GameLog;
using FF.GameLog.LogData;
using FF.Types.Valu;
using GameData.JsonObject;

namespace FFInput
{
    public partial class UnitLevelCommitSystem: IExecuteSystem
    {
        protected Contexts _contexts;
        protected IGroup<WorldEntity> _entities;

        public UnitLevelCommitSystem(Contexts contexts)
        {
            _contexts = contexts;
            _entities = _contexts.world.GetGroup(WorldMatcher.WorldUnitOldLevel);
        }
    }
}
