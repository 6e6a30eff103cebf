/*
 * Recomputes the account's total power whenever an entity with the update-account-power flag is
 * collected. Execute walks every faction slot of every base-unit entry. It skips empty slots and
 * skips the Relics slot when any of the Player, Dark or Tyrants slots is filled. It adds up each
 * remaining unit's default power, recalculating it first if it is marked dirty. The sum replaces
 * the account power.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

namespace World.Unit.Systems
{
    public class UpdateAccountPowerSystem : ReactiveSystem<WorldEntity>
    {
        public UpdateAccountPowerSystem(Contexts contexts) : base(contexts.world) { }
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(
                WorldMatcher.WorldProxyUpdateAccountPower
            );
        }
        protected override bool Filter(WorldEntity entity)
        {
            return entity.isWorldProxyUpdateAccountPower;
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            // Each outer value maps a faction to a pair whose first item is an entity ID. A null
            // pair means that slot is empty.
            Dictionary<string, Dictionary<GameEnums.Faction, Tuple<int, int>>> basePowerUnits = Contexts.World.worldUnitDefaultPowerBaseUnits.Data;
            // Summed as a long, and started from zero on each run, so the result is always a full
            // total rather than an increment.
            long power = 0;
            foreach(var gUId2DefaultDic in basePowerUnits.Values)
            {
                foreach(var kv in gUId2DefaultDic)
                {
                    GameEnums.Faction faction = kv.Key;
                    var pair = kv.Value;
                    // Relics counts only when the other three slots are all null. For example,
                    // Player at 1200 and Relics at 900 give 1200, while Relics alone at 900 gives
                    // 900. The indexer lookups require all three faction keys to exist in the
                    // inner dictionary.
                    if(faction == GameEnums.Faction.Relics &&
                        (gUId2DefaultDic[GameEnums.Faction.Player] != null ||
                        gUId2DefaultDic[GameEnums.Faction.Dark] != null ||
                        gUId2DefaultDic[GameEnums.Faction.Tyrants] != null))
                        continue;
                    if(pair == null)
                        continue;
                    WorldEntity e = Contexts.World.GetEntityWithId(pair.Item1);
                    // Recalculates only dirty units and then clears the flag. Clean units reuse
                    // their stored default power.
                    if(e.isWorldUnitDefaultPowerUpdateDirty)
                    {
                        e.ReplaceWorldUnitDefaultPower(Contexts.WorldUnitHelperService.CalcAndGetUnitPowerV3(e, "Default"));
                        e.isWorldUnitDefaultPowerUpdateDirty = false;
                    }
                    power = power + e.worldUnitDefaultPower.Value;
                }
            }
            Contexts.World.ReplaceWorldAccountPower(power);
        }
    }
}
