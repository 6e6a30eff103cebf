using System;
using FENVOLIA.Backend;
using FF;

namespace UI.Unit
{
    public partial class UnitUpperPassiveSkillInfo
    {
        /// <summary>
        /// Asks the server to raise the unit's upper passive skill to the next level; on success the
        /// cost and the new level are applied to the world, then onSucceeded runs.
        /// </summary>
        private void RequestLevelUp(Action onSucceeded)
        {
            WorldEntity unitE = Contexts.World.GetEntityWithId(_unitEid);
            var param = new FF.Param.UnitUpperPassiveSkillLevelUp
            {
                unitGuid = unitE.worldUnitGuid.Value,
                nextLevel = GetSkillLevel() + 1
            };

            UIOpener.OpenLoadingUI("unit/upperPassiveSkillLevelUp");
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.UnitUpperPassiveSkillLevelUp>("unit/upperPassiveSkillLevelUp"
                , param
                , l3FuncRes =>
                {
                    UIOpener.CloseLoadingUI("unit/upperPassiveSkillLevelUp");
                    var res = FuncHelper.FuncResFromL3Res<FF.Res.UnitUpperPassiveSkillLevelUp>(l3FuncRes);
                    if (!res.IsOK)
                    {
                        return;
                    }

                    Contexts.World.ApplyChanges(res);
                    WorldEntity resUnitE = Contexts.World.GetEntityWithWorldUnitGuid(res.unitGuid);
                    if (resUnitE != null)
                    {
                        resUnitE.ReplaceWorldUnitUpperPassiveSkillLevel(res.nextLevel);
                    }

                    // The window may have been closed while the request was on its way.
                    if (this != null)
                    {
                        onSucceeded();
                    }
                });
        }
    }
}
