using FENVOLIA.Backend;
using FF;

namespace FFInput
{
    /// <summary>
    /// Commits a unit's level change to the server once it has rested for COMMIT_DELAY: the
    /// levels from the old to the current one are sent with their summed costs, and the pending
    /// change is cleared. The reply is applied (a refusal takes the unit back to its old level) and posted as a
    /// "unit/levelUp" server response.
    /// </summary>
    public partial class UnitLevelCommitSystem
    {
        public void Execute()
        {
            double now = UnityEngine.Time.realtimeSinceStartup;
            foreach (var e in _entities.GetEntities())
            {
                var oldLevel = e.worldUnitOldLevel;
                if (now - oldLevel.LastChangedTime < World.Unit.OldLevelComponent.COMMIT_DELAY)
                {
                    continue;
                }

                e.RemoveWorldUnitOldLevel();
                var unitE = Contexts.World.GetEntityWithWorldUnitGuid(oldLevel.UnitGuid);
                int newLevel = unitE.worldUnitBodyLevel.Value;
                if (newLevel <= oldLevel.OldLevel)
                {
                    continue;
                }

                var helper = Contexts.WorldUnitHelperService;
                var param = new FF.Param.UnitLevelUp { unitGuid = oldLevel.UnitGuid, oldLv = oldLevel.OldLevel, newLv = newLevel };
                for (int level = oldLevel.OldLevel; level < newLevel; level++)
                {
                    param.cliReqCrystal += helper.GetUnitLevelUpCostCrystal(level);
                    param.cliReqEssence += helper.GetUnitLevelUpCostEssence(level);
                    param.cliReqGold += helper.GetUnitLevelUpCostGold(level);
                    param.cliReqHolyBranch += helper.GetUnitLevelUpCostHolyBranch(level);
                }

                const string apiCmd = "unit/levelUp";
                Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
                {
                    var res = FuncHelper.FuncResFromL3Res<FF.Res.UnitLevelUp>(l3FuncRes);
                    if (l3FuncRes.IsOK())
                    {
                        Contexts.World.ApplyChanges(res);
                    }
                    else
                    {
                        // refused (more than the player can pay): the unit goes back to the level the presses began at
                        unitE.ReplaceWorldUnitBodyLevel(oldLevel.OldLevel);
                    }
                    Contexts.World.CreateEntity().AddWorldProxyServerResp(apiCmd, res);
                });
            }
        }
    }
}
