using System;
using System.Collections.Generic;
using FENVOLIA.Backend;
using FF;

namespace UI.HallComponent
{
    /// <summary>
    /// "unit/toEnchantItem": turns the given units into enchant items. The loading UI is open
    /// while it runs; a successful answer is applied to the world before the callback gets it.
    /// </summary>
    public static class UnitToEnchantItemRequest
    {
        public static void Send(int unitEid, Action<FF.Res.UnitToEnchantItem> callback)
        {
            var unitE = Contexts.World.GetEntityWithId(unitEid);
            var param = new FF.Param.UnitToEnchantItem() { unitGuids = new List<string> { unitE.worldUnitGuid.Value } };

            UIOpener.OpenLoadingUI("unit/toEnchantItem");
            Contexts.Start.Server.CallSeqNoAPI("unit/toEnchantItem", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("unit/toEnchantItem");
                var res = FuncHelper.FuncResFromL3Res<FF.Res.UnitToEnchantItem>(l3FuncRes);
                if (res.IsOK)
                    Contexts.World.ApplyChanges(res);
                callback(res);
            });
        }
    }

    public partial class SoulExtractionTabPanel
    {
        private void Extract(Action<FF.Res.UnitToEnchantItem> callback)
        {
            UnitToEnchantItemRequest.Send(_targetUnitEid, callback);
        }
    }

    public partial class ConvertTypeTabPanel
    {
        private void Extract(Action<FF.Res.UnitToEnchantItem> callback)
        {
            UnitToEnchantItemRequest.Send(_targetUnitEid, callback);
        }
    }

    /// <summary>
    /// "unit/resetUnit" for the target unit with the first reset cost; a successful answer is
    /// applied to the world (the unit and the materials it gives back) before onReset runs.
    /// </summary>
    public partial class ResetTabPanel
    {
        private void ResetUnit(Action onReset)
        {
            var unitE = Contexts.World.GetEntityWithId(_targetUnitEid);
            var param = new FF.Param.UnitResetUnit() { unitGuid = unitE.worldUnitGuid.Value, costNo = 1 };

            UIOpener.OpenLoadingUI("unit/resetUnit");
            Contexts.Start.Server.CallSeqNoAPI("unit/resetUnit", param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("unit/resetUnit");
                var res = FuncHelper.FuncResFromL3Res<FF.Res.UnitResetUnit>(l3FuncRes);
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);
                    onReset();
                }
            });
        }
    }
}
