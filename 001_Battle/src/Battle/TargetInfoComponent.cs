/*
 * Keeps a target's eid and last known position, and resolves either the target entity or its
 * position from a BattleContext.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Numerics;
using GameData.JsonObject;

namespace Battle
{
    [Battle]
    public class TargetInfoComponent : Entitas.IComponent
    {
        public int Eid;

        public Vector2 LastPosition;

       
        public BattleEntity GetTargetUnitEntity(BattleContext btlCtx)
        {
            return btlCtx.GetEntityWithId(Eid);
        }

        public Vector2 GetCurrentTargetPos(BattleContext btlCtx) 
        {
            var be = btlCtx.GetEntityWithId(Eid);
            // Falls back to the stored LastPosition whenever LogicService reports the unit out of
            // combat. This method never updates LastPosition itself.
            if (!btlCtx.LogicService.IsBtlUnitInCombat(be))
            {
                return LastPosition;
            }

            return be.position.Value;
        }
    }
}
